/*
 * Shows the arrow's sprite only while the mouse pointer is over its box collider, and bobs the
 * object back and forth along x. Each leg picks a target one unit left (state 0) or right (state
 * 1) of wherever the object stands, moves toward it at speed units per second, then flips the
 * state and clears AnimSetPos so the next frame picks a new target from there.
 */
using UnityEngine;

public class ArrowSelectBehaviour : MonoBehaviour {
//anim1 -> left 0 
//anim2 -> right 1
    public float speed = 5f;
    [HideInInspector]
    public BoxCollider2D coll2d;
    public Sprite sprite;
    public bool isHidden;
    public bool AnimSetPos;
    public int AnimState;
    public Vector2 AnimTargetPos;

    void Start() {
        isHidden = true;
        // The sprite is cached here because Update blanks the renderer's sprite to hide the arrow
        // and needs this copy to restore it.
        sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
        coll2d = gameObject.GetComponent<BoxCollider2D>();
        AnimState = 0;
        AnimSetPos = false;
    }

    void Update() {
        // Visibility uses the hover result from the previous frame, since isHidden is only
        // recomputed further down.
        if(isHidden) {
            gameObject.GetComponent<SpriteRenderer>().sprite = null;
        } else {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite;
        }

        Vector2 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if(coll2d.OverlapPoint(mPos)) {
            isHidden = false;
        } else {
            isHidden = true;
        }

        if(AnimState == 0 && !AnimSetPos) {
            AnimTargetPos = new Vector2(transform.position.x-1, transform.position.y);
            AnimSetPos = true;
        }
        
        
        if(AnimState == 1 && !AnimSetPos) {
            AnimTargetPos = new Vector2(transform.position.x+1, transform.position.y);
            AnimSetPos = true;
        }

        transform.position = Vector3.MoveTowards(transform.position, AnimTargetPos, speed * Time.deltaTime);

        // MoveTowards lands exactly on the target, so this fires on the frame of arrival and the
        // next leg starts from that point.
        if(Vector3.Distance(transform.position, AnimTargetPos) < 0.001f ) {
            FlipAnimState();
            AnimSetPos = false;
        }

    }

    public void FlipAnimState() {
        if(AnimState == 0) {
            AnimState = 1;
            return;
        }
        if(AnimState == 1) {
            AnimState = 0;
            return;
        }
    }

}
