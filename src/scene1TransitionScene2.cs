using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Clicking this object's collider loads the GameEnterShip scene.
/// </summary>
public class scene1TransitionScene2 : MonoBehaviour
{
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
                // The scene name must match an entry in the build settings or loading fails.
                SceneManager.LoadScene("GameEnterShip");
            }
        }
    }
}
