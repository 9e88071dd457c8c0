using UnityEngine;
public class CanSit : MonoBehaviour {
    public bool isSitting;
    public GameObject player;
    public GameObject sitPos;

    // Start is called before the first frame update
    void Start() {
        // Assuming there's only one GameObject tagged "Player" in the scene
        player = GameObject.FindWithTag("Player");

        // The last child named SitPos wins.
        foreach(Transform child in transform) {
            if(child.gameObject.name == "SitPos") {
                sitPos = child.gameObject;
            }
        }
    }

    // Update is called once per frame
    void Update() {
        Vector2 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Clicking the seat toggles sitting; the player is placed on SitPos only while sitting.
        if(Input.GetMouseButtonDown(0) && GetComponent<Collider2D>().OverlapPoint(mPos)) {
            if(isSitting) {
                isSitting = false;
            } else if(!isSitting) {
                isSitting = true;
            }
        }

        if(isSitting) {
            // The player's z is kept so its draw depth is unchanged while snapped onto the seat.
            player.transform.position = new Vector3(sitPos.transform.position.x, sitPos.transform.position.y, player.transform.position.z);

            player.GetComponent<Player>().psAnim.Play("PlayerSit");

            // This asks for a 3D Collider, not the 2D one used above for the click test.
            gameObject.GetComponent<Collider>().enabled = false;
        }
    }
}
