/*
 * Moves the Player-tagged object to the location object. It does this either on a left-click on
 * this collider, when tpWhenClicked is set, or otherwise when an object enters a trigger or
 * collision. It can first activate the location, which Start hides, and with hardTeleport it also
 * moves the main camera there.
 */
using UnityEngine;

public class TeleportAreas : MonoBehaviour
{
    public GameObject location;
    public bool hardTeleport;
    public bool setAsActiveWhenTp;
    public bool tpWhenClicked;
    // Start is called before the first frame update
    void Start()
    {
        // Hides the destination, so it only shows after the first teleport to it.
        if(setAsActiveWhenTp){
            location.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(tpWhenClicked){
            if(Input.GetMouseButtonDown(0)){
                Vector2 clickedPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                if(GetComponent<Collider2D>().OverlapPoint(clickedPos)){
                    if(setAsActiveWhenTp){
                        location.SetActive(true);
                    }
                    GameObject player = GameObject.FindWithTag("Player");
                    if(player.tag=="Player"){
                        player.transform.position = location.transform.position;
                        if(hardTeleport){
                            hardTp();
                        }
                    }
                }
            }
            
        }
        

        
    }
    private void OnTriggerEnter2D(Collider2D otherColl)
    {
        // In click mode, physics contacts do nothing, so only one of the two triggers is ever
        // active.
        if(tpWhenClicked){
            return;
        }
        if(setAsActiveWhenTp){
            // Runs before the tag check, so any object entering activates the location, not just
            // the player.
            location.SetActive(true);
        }
        GameObject player = otherColl.gameObject;
        if(player.tag=="Player"){
            player.transform.position = location.transform.position;
            if(hardTeleport){
                hardTp();
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D otherColl)
    {
        if(tpWhenClicked){
            return;
        }
        if(setAsActiveWhenTp){
            location.SetActive(true);
        }
        GameObject player = otherColl.gameObject;
        if(player.tag=="Player"){
            player.transform.position = location.transform.position;
            if(hardTeleport){
                hardTp();
            }
        }
    }
    private void hardTp(){
        // Keeps the camera's own z so the 2D view's depth is unchanged. Only x and y move to the
        // destination.
        Camera.main.transform.position = new Vector3(location.transform.position.x, location.transform.position.y, Camera.main.transform.position.z);
    }
}
