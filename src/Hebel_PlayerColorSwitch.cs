/*
 * Swaps both players between their red and blue sprite objects when a player collides with this
 * object, and moves each player to the matching layer (the log marks 15 as red). Start sets the
 * initial pairing: player 1 red and player 2 blue. A swap happens only when the colliding object's
 * name, its current layer and this object's tag ("red" or "blue") match one of four cases. Each
 * case leaves the two players on opposite layers, 15 and 16. Any other combination leaves
 * everything unchanged.
 */
using UnityEngine;

public class Hebel_PlayerColorSwitch : MonoBehaviour
{
    private SpriteRenderer hebelSpriteRend;

    public GameObject player1_boyred;
    public GameObject player1_boyblue;

    public GameObject player2_girlred;
    public GameObject player2_girlblue;

    /// <summary>
    /// Not read by the shown code.
    /// </summary>
    private bool isred;

    // Start is called before the first frame update
    void Start()
    {
        hebelSpriteRend = gameObject.GetComponent<SpriteRenderer>();

        // Starting state is player 1 red on layer 15 and player 2 blue on layer 16, which puts the
        // two players in opposite colours from the first frame.
        player1_boyred.SetActive(true);
        player1_boyblue.SetActive(false);

        player2_girlred.SetActive(false);
        player2_girlblue.SetActive(true);

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("Player " + collision.gameObject.name + " enters Hebel");
        
        Debug.Log("    layer(15=red) von collisionObject:  " + collision.gameObject.layer);
        Debug.Log("    tag von collisionObject:            " + collision.gameObject.tag);
        
        
        // The name must be exactly Player_1, so the collider has to sit on that named object and
        // not on a child. Case: red player 1 touches a red-tagged object, so player 1 becomes blue
        // (16) and player 2 becomes red (15).
        if(collision.gameObject.name  == "Player_1" &&  (collision.gameObject.layer == 15) && (gameObject.tag.Equals("red")))
        {   
            
            player1_boyred.GetComponent<Transform>().parent.gameObject.layer = 16; 
            player1_boyred.SetActive(false);
            player1_boyblue.SetActive(true);    

            player2_girlblue.GetComponent<Transform>().parent.parent.gameObject.layer = 15;
            player2_girlred.SetActive(true);
            player2_girlblue.SetActive(false);
        }
        else
        {
            // Reverse case: blue player 1 touches a blue-tagged object, which restores player 1 to
            // red and player 2 to blue.
            if(collision.gameObject.name  == "Player_1" && (collision.gameObject.layer == 16) && (gameObject.tag.Equals("blue")))
            {
                player1_boyred.GetComponent<Transform>().parent.gameObject.layer = 15; 
                player1_boyred.SetActive(true);
                player1_boyblue.SetActive(false);

                player2_girlblue.GetComponent<Transform>().parent.parent.gameObject.layer = 16;
                player2_girlred.SetActive(false);
                player2_girlblue.SetActive(true);     
            }
            else    
            {   
                // Player 2 on layer 16 (blue) touching a blue-tagged object gives the same result
                // as the first case: player 2 becomes red and player 1 becomes blue.
                if(collision.gameObject.name  == "Player_2" &&  collision.gameObject.layer == 16 && (gameObject.tag.Equals("blue")))
                {
                    Debug.Log("SWITCH!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");

                    player1_boyred.GetComponent<Transform>().parent.gameObject.layer = 16; 
                    player1_boyred.SetActive(false);
                    player1_boyblue.SetActive(true);    

                    player2_girlblue.GetComponent<Transform>().parent.parent.gameObject.layer = 15;
                    player2_girlred.SetActive(true);
                    player2_girlblue.SetActive(false);
                }

                else    
                {
                    // Player 2 on layer 15 (red) touching a red-tagged object returns both players
                    // to the starting pairing.
                    if(collision.gameObject.name  == "Player_2" && (collision.gameObject.layer == 15) && (gameObject.tag.Equals("red")))
                    {
                        player1_boyred.GetComponent<Transform>().parent.gameObject.layer = 15; 
                        player1_boyred.SetActive(true);
                        player1_boyblue.SetActive(false);

                        player2_girlblue.GetComponent<Transform>().parent.parent.gameObject.layer = 16;
                        player2_girlred.SetActive(false);
                        player2_girlblue.SetActive(true);  
                    }
                }
            }
        }
    }
}
