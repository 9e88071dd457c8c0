/*
 * When its box collider is left-clicked, adds the item with ItemId to the player's inventory. Each
 * click adds another copy, because nothing here removes or disables the object.
 */
using UnityEngine;

public class GetPartToFix : MonoBehaviour
{
    public int ItemId;

    void Start() {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0)) {
            Vector2 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if(GetComponent<BoxCollider2D>().OverlapPoint(mPos)) {
                GameObject.FindWithTag("Player").GetComponent<Player>().playerInv.AddItemById(ItemId);
            }
        }
    }
}
