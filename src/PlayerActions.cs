/*
 * Moves a player with keyboard input and physics. Update stores the raw horizontal axis, and
 * FixedUpdate uses it for facing and the idle animation, while jumping and the sideways Translate
 * read the smoothed axes directly. The object's name picks the control set: Player_1_GameObject
 * uses Horizontal/Vertical, and any other name uses Horizontal2/Vertical2. Ground contact is
 * counted by the trigger callbacks, and a jump needs that count to be above zero. The
 * jumpButtonDown latch makes the player release the vertical axis before jumping again.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using UnityEngine;

public class PlayerActions : MonoBehaviour
{
    private Rigidbody2D rb;
    private Collider2D groundTrigger;
    /// <summary>
    /// Number of solid colliders now inside this object's triggers. It is above zero while the
    /// player stands on something.
    /// </summary>
    private int triggerObjectCount;
    private bool jumpButtonDown;
    private bool isred;

    [SerializeField] private Sprite player1Sprite_red; 
    [SerializeField] private Sprite player1Sprite_blue;
    [SerializeField] private Sprite player2Sprite_blue;
    [SerializeField] private Sprite player2Sprite_red;

    private GameObject player1Sprite_gameObj;
    private GameObject player2Sprite_gameObj;

    private float speed = 8;
    private float jump = 17;

    private Animator m_Animator;
    /// <summary>
    /// Per instance here, so each player skips replaying only its own current state.
    /// </summary>
    private string currentState;

    // Animation STATES //
    const string PLAYER_IDLE = "Idle";
    const string PLAYER_RUN = "BoyRedRun";
    const string PLAYER_JUMP = "New BoyRedJump";

    float xAxis, yAxis; 
    
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Throws if this object has no SwitchableObject component, so the two must be attached
        // together.
        groundTrigger = GetComponent<SwitchableObject>().groundTrigger;
        isred = gameObject.name.Equals("Player_1_GameObject");

        player1Sprite_gameObj = GameObject.Find("Player1_Sprite");
        player2Sprite_gameObj = GameObject.Find("Player2_Sprite");

        m_Animator = gameObject.GetComponent<Animator>();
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
        if (gameObject.name.Equals("Player_1_GameObject"))
        {
            xAxis = Input.GetAxisRaw("Horizontal");       
        }
        else
        {
            xAxis = Input.GetAxisRaw("Horizontal2");
        }
    }

    // FixedUpdate is called at fixed time step and is main Physics loop in Unity
    void FixedUpdate()
    {
        if (gameObject.name.Equals("Player_1_GameObject"))
        {
            // A vertical value of exactly 0 (key released) is the only thing that clears the
            // latch, so holding the key cannot chain jumps.
            if (Input.GetAxis("Vertical") == 0)
                jumpButtonDown = false;

            if (!jumpButtonDown && triggerObjectCount > 0 && Input.GetAxis("Vertical") > 0)
            {
                // Impulse adds 17 to the momentum at once, so the height gained depends on the
                // Rigidbody2D's mass and gravity scale. Only the Player_1 branch switches to the
                // jump animation.
                rb.AddForce(new Vector2(0, jump), ForceMode2D.Impulse);
                jumpButtonDown = true;

                ChangeAnimationState(PLAYER_JUMP);
            }
            // Moves the transform directly instead of setting a velocity. For example, at axis 1
            // with fixedDeltaTime 0.02, the step is 1 × 8 × 0.02 = 0.16 units per physics step.
            transform.Translate(new Vector3(Input.GetAxis("Horizontal") * speed * Time.fixedDeltaTime, 0, 0));  
        }
        else
        {           
            if (Input.GetAxis("Vertical2") == 0)
                jumpButtonDown = false;

            if (!jumpButtonDown && triggerObjectCount > 0 && Input.GetAxis("Vertical2") > 0)
            {
                rb.AddForce(new Vector2(0, jump), ForceMode2D.Impulse);
                jumpButtonDown = true;
            }
            transform.Translate(new Vector3(Input.GetAxis("Horizontal2") * speed * Time.fixedDeltaTime, 0, 0));
        }

        Vector2 velocity = new Vector2(0, rb.velocity.y);

        // The sign of xAxis sets localScale.x to -1 or 1 to face that way. An xAxis of 0 keeps the
        // last facing.
        if (xAxis < 0) 
        {
            velocity.x = -speed;
            transform.localScale = new Vector2(-1,1);
        }
        else if (xAxis > 0)
        {
            velocity.x = speed;
            transform.localScale = new Vector2(1,1); 
        }
        else
        {  
            velocity.x = 0;
        }  

        
        // Idle is chosen only when there is no horizontal input and the jump latch is clear, so it
        // waits until the jump key is released.
        if(xAxis == 0 && !jumpButtonDown)
        {
            ChangeAnimationState(PLAYER_IDLE);
            Debug.Log("ChangeAnimationState(PLAYER_IDLE)");
        } 
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Other triggers are ignored, so only solid colliders count as ground.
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
