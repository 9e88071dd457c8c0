using UnityEngine;
using System.Linq;

/// <summary>
/// Click target that repairs the ship, but only while ShipScript.shipIsHit is set.
/// </summary>
public class ShipOutFix : MonoBehaviour
{
    private bool foundNeeded;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!CheckIfShipBroken())return;
        if(Input.GetMouseButtonDown(0)){
            Vector2 clickedPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if(GetComponent<BoxCollider2D>().OverlapPoint(clickedPos)){
                Debug.Log("Fixing");
                // Drops the reactor and Orbiter parts from the inventory; filterMatching also sets
                // foundNeeded as a side effect, so the repair check below depends on this line
                // running first.
                GameObject.FindWithTag("playerInv").GetComponent<Inventory>().inv= GameObject.FindWithTag("playerInv").GetComponent<Inventory>().inv.Where(x => filterMatching(x)).ToList();
                if(foundNeeded){
                    GameObject.FindWithTag("ship").GetComponent<ShipScript>().shipIsHit=false;
                    // Cleared so a later repair needs a new filter pass to succeed.
                    foundNeeded=false;
                }
                
            }
        }
    }

    private bool CheckIfShipBroken(){
        return GameObject.FindWithTag("ship").GetComponent<ShipScript>().shipIsHit;
    }

    private bool filterMatching(Item item)
    {
        bool ret=!(item.id == 0)&&!(item.id == 1);
        if(!ret){
            foundNeeded=true;
        }
        return ret;
    }
}
