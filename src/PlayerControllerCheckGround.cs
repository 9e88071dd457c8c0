using UnityEngine;

public class PlayerControllerCheckGround : MonoBehaviour
{
    public GameObject player;
    public PlayerController pController;
    // Start is called before the first frame update
    void Start()
    {
        pController = player.GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any contact, not only the ground, marks the player grounded.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other) {
        pController.isOnGround = true;
    }

    /// <summary>
    /// Leaving any one contact clears the flag even if another contact remains.
    /// </summary>
    private void OnCollisionExit2D(Collision2D other) {
        pController.isOnGround = false;
    }

}
