/*
 * Moves a body from input with an impulse jump and fixed horizontal speed. It has no ground check,
 * jump budget, animation or sound.
 */
using UnityEngine;

public class TempPC : MonoBehaviour
{
    public float jumpPower = 8f;
    public float horSpeed = 6f;
    private Rigidbody2D rb;



    void Awake()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        
}

    // Update is called once per frame
    void Update()
    {
        Jump();
        MoveHorizontal();
    }


    void Jump()
    {
        // Every jump press adds the impulse, even in mid-air.
        if (Input.GetButtonDown("Jump")) {
            rb.AddForce(new Vector2(0, jumpPower), ForceMode2D.Impulse);

        }
    }

    void MoveHorizontal()
    {
       var horizontal = Input.GetAxis("Horizontal");

        // With zero input, velocity is not changed, so horizontal motion continues until physics
        // slows it.
        if (horizontal > 0)
        {
            rb.velocity = new Vector2(horSpeed, rb.velocity.y);
        } else if (horizontal < 0)
        {
            rb.velocity = new Vector2(-horSpeed, rb.velocity.y);
        }
    }

}
