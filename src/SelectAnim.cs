/*
 * Shows a label over this object while the mouse hovers over its 2D collider, with no click
 * needed. It also moves the label toward a point textOff units above the object, and eases it back
 * onto the object when the mouse leaves. Update runs these steps once per frame.
 */
using UnityEngine;

public class SelectAnim : MonoBehaviour
{
    public GameObject selectText;
    public float speed = 5f;
    public float textOff = 0.9f;
    public bool selectTextAnim;
    public bool showSelectText;
    public float sTextTargetY;
    // Start is called before the first frame update
    void Start()
    {
        // Starts the label on the object's x and y and keeps the label's own z, so later lerps
        // begin from the rest spot.
        selectText.transform.position = new Vector3(transform.position.x, transform.position.y, selectText.transform.position.z);
        selectText.SetActive(false);
        sTextTargetY=float.MaxValue;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 clickedPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if(GetComponent<Collider2D>().OverlapPoint(clickedPos)){
           showSelectText=true;
              selectTextAnim=true;
        }else{
            showSelectText=false;
            selectTextAnim=false;
        }
        //move selectText.transform.position to above the object when selectTextAnim
        if(selectTextAnim){
            sTextTargetY=transform.position.y+textOff;
            // Each frame closes a fixed share of the remaining gap: with speed 5 at 60 fps, t is
            // about 0.083, so the label covers about 8% of the way to 0.9 units above the object.
            selectText.transform.position = Vector3.Lerp(selectText.transform.position, new Vector3(selectText.transform.position.x, sTextTargetY, selectText.transform.position.z), speed * Time.deltaTime);
        }
        if(selectTextAnim && Vector2.Distance(selectText.transform.position, new Vector3(selectText.transform.position.x, sTextTargetY, selectText.transform.position.z)) > 0.001f){
            sTextTargetY=transform.position.y;
        }
        //if not selectTextAnim, lerp it back to the original position
        if(!selectTextAnim){
            // The label is already inactive here but still moves, so a new hover starts from
            // wherever it drifted back to.
            selectText.transform.position = Vector3.Lerp(selectText.transform.position, new Vector3(transform.position.x, transform.position.y, selectText.transform.position.z), speed * Time.deltaTime);
            
        }
        if(showSelectText){
            selectText.SetActive(true);
        }else{
            selectText.SetActive(false);
        }
    }
}
