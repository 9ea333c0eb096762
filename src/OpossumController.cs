/*
 * Moves an enemy back and forth along x, reversing on a fixed timer, and ends the run when an
 * active player touches it. Awake sets the starting direction and the timer. Update then counts
 * down, flips direction and the animator flag together, and moves the enemy.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpossumController : MonoBehaviour
{
    public float speed = 3.0f;
    public GameObject lostText;
    public bool firstGoesLeft;
    public float secondsPerTurn;
    private Animator animator;
    private bool directionIsLeft;
    private float secondsUntilTurn;

    void Awake()
    {
        animator = GetComponent<Animator>();
        if (firstGoesLeft)
        {
            animator.SetBool("DirectionIsLeft", true);
        }
        else
        {
            animator.SetBool("DirectionIsLeft", false);
        }
        // The animator flag and this field must start in step, because Update only toggles both
        // from here.
        directionIsLeft = firstGoesLeft;
        secondsUntilTurn = secondsPerTurn;
    }

    // Update is called once per frame
    void Update()
    {

        //Turn Logic
        secondsUntilTurn -= Time.deltaTime;
        // For example, with secondsPerTurn 2 the enemy turns about every 2 seconds. A value of 0
        // or less flips it every frame.
        if (secondsUntilTurn < 0)
        {
            secondsUntilTurn = secondsPerTurn;
            directionIsLeft = !directionIsLeft;
            if (directionIsLeft)
            {
                animator.SetBool("DirectionIsLeft", true);
            }
            else
            {
                animator.SetBool("DirectionIsLeft", false);
            }
        }

        //Movement logic
        Vector2 position = transform.position;

        if (directionIsLeft)
        {
            // At speed 3 this moves the enemy 3 units per second, whatever the frame rate.
            position.x = position.x - speed * Time.deltaTime;
        } else
        {
            position.x = position.x + speed * Time.deltaTime;
        }

        transform.position = position;

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        PlayerController player = other.GetComponent<PlayerController>();
        // Same loss handling as the damage zone, so a player who already won or lost is ignored.
        if (player != null && player.enabled == true)
        {
            var objText = lostText.GetComponent<Text>();
            objText.text = "Oh no! We lost Ruckus...";
            objText.color = Color.red;
            lostText.SetActive(true);
            player.Lost();
            player.enabled = false;
        }

    }
}
