/*
 * Plays legacy Animation clips on this object each frame, based on keyboard input and the jump
 * flag of the pA component on pA_holder. The parent's name picks the branch: a parent named
 * Player_1 uses the d/a keys and mirrors this object, and any other parent uses the arrow keys and
 * mirrors the parent. The jump check runs first in each branch and returns early, so a running or
 * idle clip never replaces the jump clip in that frame.
 */
using UnityEngine;

public class AnimPlayer : MonoBehaviour
{
    private Animation anim;  
    private Animator animator;
    public GameObject pA_holder;
    /// <summary>
    /// Static, so every AnimPlayer shares this one value, and ChangeAnimationState compares against
    /// it before playing.
    /// </summary>
    private static string currentState;

    GameObject player1;
    GameObject player2;
    
    // Start is called before the first frame update
    void Start()
    {
        // Needs a legacy Animation component on this same object, because every Update call plays
        // clips through it.
        anim = gameObject.GetComponent<Animation>();
        player1 = GameObject.Find("Player_1");
        player2 = GameObject.Find("Player_2");
    }


    private void ChangeAnimationState(string newState)
    {
        // stop the same animation from interrupting with it self //
        if (currentState == newState) return;

        // play the animation //
        animator.Play(newState);

        // reassign the current state //
        currentState = newState; 
    }
    
    // Update is called once per frame
    void Update()
    {       
        //Player 1
        if(gameObject.transform.parent.name.Equals("Player_1"))
        {
            // jumpButtonDown stays true from the jump impulse until the vertical axis is released,
            // so the jump clip keeps playing for as long as the key is held.
            if( pA_holder.GetComponent<pA>().jumpButtonDown == true)
            {
                anim.Play("RedBoyJump");
                return;
            }

            if(Input.GetKey("d"))
            {
                // The 0.6 magnitude is kept and only the x sign changes: +0.6 faces one way, and
                // the -0.6 below mirrors the sprite at the same size.
                gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                anim.Play("RedBoyRunning");             
            }
            else 
            {
                if(Input.GetKey("a"))
                {
                    gameObject.transform.localScale = new Vector3(-0.6f, 0.6f, 1f);
                    anim.Play("RedBoyRunning");
                }
                else anim.Play("RedBoyIdle");    
            }
        }

        //Player 2
        else
        {
            if( pA_holder.GetComponent<pA>().jumpButtonDown == true)
            {
                anim.Play("Jump");
                return;
            }

            if(Input.GetKey("right"))
            {
                // Player 2 flips its parent at scale 1 instead of this object, and right uses -1,
                // the reverse of Player 1's sign.
                gameObject.transform.parent.localScale = new Vector3(-1f, 1f, 1f);
                anim.Play("Running");             
            }
            else 
            {
                if(Input.GetKey("left"))
                {
                    gameObject.transform.parent.localScale = new Vector3(1f, 1f, 1f);
                    anim.Play("Running");
                }
                else anim.Play("Idle");    
            }
        }
    }
}
