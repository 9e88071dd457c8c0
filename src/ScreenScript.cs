/*
 * Moves screenCursor with the arrow keys by 0.1 units per frame for each held key, without scaling
 * by frame time, so 60 fps gives 6 units per second. AsteroidScript reads this cursor's position
 * to decide which asteroid is hit.
 */
using UnityEngine;

public class ScreenScript : MonoBehaviour
{

    public GameObject screenCursor;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The checks are separate ifs, so opposite keys cancel and diagonals combine: up and right
        // together move 0.1 on both axes.
        if(Input.GetKey("left")) {
            screenCursor.transform.position = new Vector3(screenCursor.transform.position.x -0.1f, screenCursor.transform.position.y, screenCursor.transform.position.z);
        }
        if(Input.GetKey("right")) {
            screenCursor.transform.position = new Vector3(screenCursor.transform.position.x +0.1f, screenCursor.transform.position.y, screenCursor.transform.position.z);
        }
        if(Input.GetKey("up")) {
            screenCursor.transform.position = new Vector3(screenCursor.transform.position.x , screenCursor.transform.position.y + 0.1f, screenCursor.transform.position.z);
        }
        if(Input.GetKey("down")) {
            screenCursor.transform.position = new Vector3(screenCursor.transform.position.x, screenCursor.transform.position.y - 0.1f, screenCursor.transform.position.z);
        }
    }
}
