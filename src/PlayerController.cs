/*
 * Moves the player when called from Player's FixedUpdate. The horizontal axis sets x velocity and
 * keeps the current y velocity; a or d plays the walk animation and sets the facing; space adds an
 * upward impulse while isOnGround is set, which PlayerControllerCheckGround updates from its
 * collisions.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
    public float speed = 15f;
    public float jumpForce = 1f;
    private Rigidbody2D rb;
    public bool isOnGround;

    public void Init() {
        rb = GetComponent<Rigidbody2D>();
    }

    public void Move(Animator psAnim) {
        float xVal = Input.GetAxis("Horizontal");
        float yVal = Input.GetAxis("Vertical");

        rb.velocity = new Vector2(xVal * speed, rb.velocity.y);

        if(Input.GetKey("a")) {
            psAnim.Play("PlayerWalk");
            transform.eulerAngles = new Vector3(0,0,0);
        } else if(Input.GetKey("d")) {
            psAnim.Play("PlayerWalk");
            // a restores the unrotated facing, while d mirrors the object by turning it 180
            // degrees about y.
            transform.eulerAngles = new Vector3(0,180,0);
        }
        // Held space fires on every physics step while grounded, so impulses can add up before the
        // ground flag clears.
        if(Input.GetKey("space") && isOnGround) {
            rb.AddForce(new Vector3(0, jumpForce, 0), ForceMode2D.Impulse);
            psAnim.Play("PlayerJump");
        }
    }

}
