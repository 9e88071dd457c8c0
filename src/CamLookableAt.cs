/*
 * Makes an object react to the pointer and to clicks for the main camera's CameraBehaviour. While
 * the pointer is over its collider, selectText is shown and eased upward to textOff above the
 * object; otherwise the text is hidden and eased back onto the object. A click on the object
 * starts looking at it and zooms in by camZoom, and a second click stops looking. When looking
 * stops for any reason, wasZooming makes this object restore the camera's original zoom.
 */
using UnityEngine;

public class CamLookableAt : MonoBehaviour
{
    public GameObject selectText;
    public bool selectTextAnim;
    public bool showSelectText;
    public float sTextTargetY;
    public float speed = 5f;
    public float textOff = 0.9f;
    public float camZoom = 2f;
    public bool wasZooming;

    void Start() {
        selectText.transform.position = transform.position;
        selectText.SetActive(false);
        // No real target exists until the first hover sets one.
        sTextTargetY = float.MaxValue;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if(GetComponent<Collider2D>().OverlapPoint(mPos)) {
            showSelectText = true;
            selectTextAnim = true;
        } else {
            showSelectText = false;
            selectTextAnim = false;
        }

        
        CameraBehaviour cb = Camera.main.GetComponent<CameraBehaviour>();

        if(Input.GetMouseButtonDown(0)) {
            // Both branches need the pointer on this object, so clicks elsewhere leave the camera
            // as it is.
            if(GetComponent<Collider2D>().OverlapPoint(mPos) && !cb.lookingAt) {
                cb.LookAt(gameObject);
                cb.Zoom(camZoom);
                wasZooming = true;
            } else if(GetComponent<Collider2D>().OverlapPoint(mPos) && cb.lookingAt) {
                cb.StopLookAt();
            }
        }

        // This runs once after looking ends, whichever code ended it, so the zoom is undone
        // exactly once.
        if(wasZooming && !cb.lookingAt) {
            wasZooming = false;

            cb.StopZoom();
        }

        

        if(selectTextAnim) {
            sTextTargetY = transform.position.y + textOff;
            selectText.transform.position = Vector2.Lerp(selectText.transform.position, new Vector2(selectText.transform.position.x,  sTextTargetY), speed * Time.deltaTime);
        }
        if(selectTextAnim && Vector2.Distance(selectText.transform.position, new Vector2(selectText.transform.position.x,  sTextTargetY)) > 0.001f) {
            sTextTargetY = transform.position.y;
        }
        if(!selectTextAnim) {
            // Eases toward the object's own x and y, so the text also drifts back sideways if the
            // object has moved.
            selectText.transform.position = Vector2.Lerp(selectText.transform.position, new Vector2(transform.position.x, transform.position.y), speed * Time.deltaTime);
        }

        // Visibility follows the hover flag, so the easing above also runs while the text is
        // hidden.
        if(showSelectText) {
            selectText.SetActive(true);
        } else {
            selectText.SetActive(false);
        }

    }
}
