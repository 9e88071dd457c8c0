using UnityEngine;

public class AreaWithoutGravity : MonoBehaviour {
    public Rigidbody2D playerRb;
    public bool colliding;
    // Start is called before the first frame update
    void Start()
    {
        playerRb = GameObject.FindWithTag("Player").GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Making the player kinematic stops gravity and forces from acting on it while inside this
    /// trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other) {
        if(other.gameObject.tag == "Player") {
            playerRb.isKinematic = true;
            colliding = true;
        }
    }
    /// <summary>
    /// Exiting restores normal physics; the flag only mirrors whether the player is inside.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other) {
        if(other.gameObject.tag == "Player") {
            playerRb.isKinematic = false;
            colliding = false;
        }
    }

}
