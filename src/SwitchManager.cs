/*
 * Swaps roles: the clicked object takes the player sprite and type "player", and the previous
 * player inherits its type. player must be set first.
 */
using UnityEngine;

public class SwitchManager
{
    public static SwitchableObject player;

    public static void Switch(SwitchableObject clickedObject)
    {
        Debug.Log(clickedObject.type);
        clickedObject.renderer.sprite = clickedObject.playerSprite;
        player.type = clickedObject.type;
        clickedObject.type = "player";
        player = clickedObject;
    }
}
