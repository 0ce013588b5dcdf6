/*
 * Handles a player's jump and sideways movement, and exposes jumpButtonDown for AnimPlayer to
 * read. FixedUpdate uses the Vertical/Horizontal axes when this object is named Player_1, and
 * Vertical2/Horizontal2 otherwise. Trigger callbacks count the solid colliders touching this
 * object, and a jump needs at least one.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using UnityEngine;

public class pA : MonoBehaviour
{

    private Rigidbody2D rb;
    private Collider2D groundTrigger;
    private int triggerObjectCount;
    /// <summary>
    /// Public so AnimPlayer can choose the jump clip. It is true from the jump impulse until the
    /// vertical axis reads exactly 0 again.
    /// </summary>
    public bool jumpButtonDown;
    private bool isred;


    private GameObject gameOBJ_withanimation;
    private Animation anim;

    private float speed = 8;
    private float jump = 17;

    private Animator m_Animator;
    /// <summary>
    /// Static, so every pA instance shares it.
    /// </summary>
    private static string currentState;

    // Animation STATES //
    const string PLAYER_IDLE = "RedBoyIdle01";
    const string PLAYER_RUN = "BoyRedRunnning01";
    const string PLAYER_JUMP = "BoyRedJump01";

    float xAxis, yAxis; 
    
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Throws if no SwitchableObject is attached to this object.
        groundTrigger = GetComponent<SwitchableObject>().groundTrigger;
        isred = gameObject.name.Equals("Player_1");
    }

    private void ChangeAnimationState(string newState)
    {
        // stop the same animation from interrupting with it self //
        if (currentState == newState) return;

        // play the animation //
        m_Animator.Play(newState);

        // reassign the current state //
        currentState = newState; 
    }

    void Update()
    {
        
        
        // xAxis is only read for Player_1, and FixedUpdate never uses it.
        if (gameObject.name.Equals("Player_1"))
        {
            xAxis = Input.GetAxisRaw("Horizontal");       
            Debug.Log(" "+ xAxis);
        }
    }

    // FixedUpdate is called at fixed time step and is main Physics loop in Unity
    void FixedUpdate()
    {
        if (gameObject.name.Equals("Player_1"))
        {

            if (Input.GetAxis("Vertical") == 0)
            {
                jumpButtonDown = false;
            }

            // Three conditions must all hold: the latch is released, something is underfoot, and
            // the key is pressed up. A held key therefore jumps only once.
            if (!jumpButtonDown && triggerObjectCount > 0 && Input.GetAxis("Vertical") > 0)
            {
                rb.AddForce(new Vector2(0, jump), ForceMode2D.Impulse);
                jumpButtonDown = true;

            }
            // Example: at axis 0.5, the step is 0.5 × 8 × 0.02 s = 0.08 units each physics step,
            // applied directly to the transform.
            transform.Translate(new Vector3(Input.GetAxis("Horizontal") * speed * Time.fixedDeltaTime, 0, 0));
        }
        else
        {

            if (Input.GetAxis("Vertical2") == 0)
            {
                jumpButtonDown = false;
            }

            if (!jumpButtonDown && triggerObjectCount > 0 && Input.GetAxis("Vertical2") > 0)
            {
                rb.AddForce(new Vector2(0, jump), ForceMode2D.Impulse);
                jumpButtonDown = true;
            }
            transform.Translate(new Vector3(Input.GetAxis("Horizontal2") * speed * Time.fixedDeltaTime, 0, 0));
        }

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only solid colliders raise the ground count, and OnTriggerExit2D lowers it under the
        // same condition.
        if (!other.isTrigger)
        {
            triggerObjectCount++;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (!collision.isTrigger)
        {
            triggerObjectCount--;
        }
    }
}
