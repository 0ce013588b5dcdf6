/*
 * Data for switching: sprites, a renderer, and the groundTrigger that player scripts read. type
 * starts empty and is set only from code.
 */
using UnityEngine;

public class SwitchableObject : MonoBehaviour
{
    public SpriteRenderer renderer;
    public Sprite playerSprite;
    public Sprite stoneSprite;
    public Sprite cloudSprite;
    public Sprite magnetSprite;
    public Sprite metalSprite;
    public Sprite woodSprite;
    public Collider2D groundTrigger;

    [HideInInspector]
    public string type = "";
}
