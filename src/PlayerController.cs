/*
 * Drives the player from input each frame. It handles jumping with a budget of extra air jumps and
 * sets horizontal velocity directly while leaving vertical velocity to physics. isGrounded is
 * written from outside by the ground check. Won and Lost are called by the goal and hazard
 * triggers before they disable this controller.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float jumpPower = 12f;
    public float horSpeed = 6f;

    /// <summary>
    /// Number of extra jumps allowed in the air. currentJumps is the number still left before
    /// landing.
    /// </summary>
    public int jumps;
    private int currentJumps;

    public bool isGrounded;
    private Rigidbody2D rb;

    public Animator animator;
    private AudioSource audioSource;

    private AudioSource backgroundMusic;
    public GameObject backgroundMusicObject;

    public AudioClip jumpSound;
    public AudioClip wonSound;
    public AudioClip lostSound;

    void Awake()
    {
        currentJumps = jumps;
        rb = gameObject.GetComponent<Rigidbody2D>();
        audioSource = gameObject.GetComponent<AudioSource>();
        // backgroundMusicObject must be assigned with an AudioSource, because Lost replaces its
        // clip.
        backgroundMusic = backgroundMusicObject.GetComponent<AudioSource>();
        
}

    // Update is called once per frame
    void Update()
    {
        Jump();
        MoveHorizontal();
    }


    void Jump()
    {
        if (Input.GetButtonDown("Jump"))
        {
            // A ground jump refills the air budget. With jumps 1, the player gets one ground jump
            // plus one air jump.
            if (isGrounded)
            {
                Jumper();
                currentJumps = jumps;
            } else if (currentJumps > 0)
            {
                currentJumps--;
                Jumper();
            }
                
            

        }
    }

    private void Jumper()
    {
        rb.AddForce(new Vector2(0, jumpPower), ForceMode2D.Impulse);
        audioSource.PlayOneShot(jumpSound);
    }

    void MoveHorizontal()
    {
       var horizontal = Input.GetAxis("Horizontal");

        animator.SetFloat("MoveX", horizontal);

        // Any nonzero axis gives full horSpeed, so analog input is not scaled. Zero input stops
        // horizontal motion immediately.
        if (horizontal > 0)
        {
            rb.velocity = new Vector2(horSpeed, rb.velocity.y);
            animator.SetBool("isMoving", true);
        } else if (horizontal < 0)
        {
            rb.velocity = new Vector2(-horSpeed, rb.velocity.y);
            animator.SetBool("isMoving", true);
        } else
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
            animator.SetBool("isMoving", false);
        }


    }

    public void Won()
    {
        animator.SetBool("isJumping", false);
        animator.SetBool("isMoving", false);
        audioSource.PlayOneShot(wonSound);
    }

    /// <summary>
    /// Replaces the background track with the loss clip rather than layering a one-shot sound over
    /// it.
    /// </summary>
    public void Lost()
    {
        animator.SetBool("isDead", true);
        backgroundMusic.clip = lostSound;
        backgroundMusic.Play();
     
    }

}
