/*
 * Wraps objects around the play area using four trigger objects, one per edge. The name of this
 * object picks which edge it handles. A solid collider that enters is moved to the opposite edge,
 * offset inward from it by 1.85 horizontally or 4.35 vertically, and its other coordinates stay
 * the same.
 */
using UnityEngine;

public class PortTrigger : MonoBehaviour
{
    public GameObject triggerLinks;
    public GameObject triggerRechts;
    public GameObject triggerOben;
    public GameObject triggerUnten;

        void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Trigger colliders, such as the players' ground triggers, are skipped, so only solid
        // bodies are moved.
        if (collision.isTrigger) return;
        
        if (gameObject.name.Equals("TriggerLinks"))
        {
            // Example: entering at x = -10 with triggerRechts at x = 10 moves the object to x =
            // 8.15, keeping its y and z.
            collision.gameObject.transform.position = new Vector3(triggerRechts.transform.position.x - 1.85f, 
                                    collision.gameObject.transform.position.y, 
                                    collision.gameObject.transform.position.z);
            return;
        }
        if (gameObject.name.Equals("TriggerRechts"))
        {
            collision.gameObject.transform.position = new Vector3(triggerLinks.transform.position.x + 1.85f, 
                                    collision.gameObject.transform.position.y, 
                                    collision.gameObject.transform.position.z);
            return;
        }
        if (gameObject.name.Equals("TriggerOben"))
        {
            collision.gameObject.transform.position = new Vector3(collision.gameObject.transform.position.x, 
                                    triggerUnten.transform.position.y + 4.35f, 
                                    collision.gameObject.transform.position.z);
            return;
        }
        
            // Any name other than the three above reaches this branch and is handled as the bottom
            // edge: the object goes to triggerOben.y - 4.35.
            collision.gameObject.transform.position = new Vector3(collision.gameObject.transform.position.x, 
                                    triggerOben.transform.position.y - 4.35f, 
                                    collision.gameObject.transform.position.z);
            return;
    }
}
