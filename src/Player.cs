/*
 * Sets up the player at start: finds the health bar image and the inventory by tag, initialises
 * the PlayerController, and takes the Animator from PlayerSkeleton. Movement runs in FixedUpdate
 * through the controller. Update copies health into the bar and loads the Youdied scene once
 * health reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Player : MonoBehaviour {
    public PlayerController pController;
    public int totalHealth = 20;
    public Image healthFull;
    public int health;
    public GameObject PlayerSkeleton;
    public Animator psAnim;
    public Inventory playerInv;

    // Start is called before the first frame update
    void Start() {
        healthFull = GameObject.FindWithTag("healthFullUI").GetComponent<Image>();
        health = totalHealth;

        pController = gameObject.GetComponent<PlayerController>();
        // Init has to run before the first FixedUpdate, because Move uses the Rigidbody2D that
        // Init caches.
        pController.Init();

        psAnim = PlayerSkeleton.GetComponent<Animator>();

        playerInv = GameObject.FindWithTag("playerInv").GetComponent<Inventory>();
    }

    // Update is called once per frame
    void FixedUpdate() {
        pController.Move(psAnim);
    }

    void Update() {
        ManageHealthUI();

        if(health <= 0) {
            SceneManager.LoadScene("Youdied");
        }
    }

    public void ManageHealthUI() {
        // The cast comes before the division, so 15 of 20 gives 0.75 instead of integer 0.
        healthFull.fillAmount = (float) health/totalHealth;
    }

    public void DealDamage(int dmg) {

        // Clamping keeps health from going negative: 8 damage at 5 health leaves 0.
        if(dmg > health) {
            dmg = health;
        }

        health -= dmg;
        
    }

}
