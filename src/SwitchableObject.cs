using UnityEngine;

public class SwitchableObject : MonoBehaviour
{
    /// <summary>
    /// groundTrigger is read by the player scripts at Start, so it must be set in the inspector.
    /// </summary>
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
