using UnityEngine;

public class AboutBack : MonoBehaviour {
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Converts the mouse to world space so it can be tested against this object's 2D collider,
        // not in screen pixels.
        Vector2 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if(Input.GetMouseButtonDown(0) && GetComponent<Collider2D>().OverlapPoint(mPos)) {
            // Moving the menu camera target back to the origin returns the view from the about
            // panel, which MenuManager.About places at x 26.
            GameObject.FindWithTag("camTargetMenu").transform.position = new Vector2(0,0);
        }
    }
}
