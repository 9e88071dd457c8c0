using UnityEngine;

/// <summary>
/// Clicking this area adds item id 2 to playerInv, and every click adds one.
/// </summary>
public class collectableMarsLandplace : MonoBehaviour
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
            if(GetComponent<BoxCollider2D>().OverlapPoint(clickedPos)){
                // Id 2 is the item MarsShipGoTo requires before launching.
                playerInv.AddItemById(2);
            }
        }
    }
}
