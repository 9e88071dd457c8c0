/*
 * Loads the "TheEnd" scene when the player left-clicks this object's 2D collider while the
 * inventory holds any item with id 2, which is the id that collectableMarsLandplace adds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;

public class MarsShipGoTo : MonoBehaviour
{
    public Inventory playerInv;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0)){
            Vector2 clickedPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if(GetComponent<Collider2D>().OverlapPoint(clickedPos)){
                // Matches through ItemCond, so changing the required item id only needs an edit
                // there.
                if(playerInv.inv.Where(x => ItemCond(x)).ToList().Count!=0){
                    Debug.Log("Launching back");
                    SceneManager.LoadScene("TheEnd");
                }
                
            }
        }
    }
    private bool ItemCond(Item i)
    {
        return i.id==2;
    }
}
