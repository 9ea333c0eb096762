using UnityEngine;

/// <summary>
/// Sits on a child object of the player, and its collider contact sets the parent's isGrounded
/// flag.
/// </summary>
public class GroundCheck : MonoBehaviour
{
    private GameObject Parent;
    private Animator animator;
    private int contacts;
    // Start is called before the first frame update
    void Start()
    {
        Parent = gameObject.transform.parent.gameObject;
        animator = Parent.GetComponent<PlayerController>().animator;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        contacts++;
        Parent.GetComponent<PlayerController>().isGrounded = true;
        animator.SetBool("isJumping", false);
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        // The grounded flag clears only when the last touching surface is left.
        contacts--;
        if (contacts <= 0)
        {
            Parent.GetComponent<PlayerController>().isGrounded = false;
            animator.SetBool("isJumping", true);
        }
    }
}
