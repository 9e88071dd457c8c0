/*
 * Scrolls the object rightward without end. Each frame it eases toward a point 0.1 units to its
 * right. Whenever its position, truncated to whole units, matches end's, it jumps back to its
 * starting x. At start, end is moved onto the object's y so that the y part of that match holds.
 */
using UnityEngine;

public class FakeStarAnimation : MonoBehaviour {
    public float speed = 5f;
    public GameObject end;
    public Collider2D coll;
    public float startX;


    // Start is called before the first frame update
    void Start() {
        startX = transform.position.x;

        coll = GetComponent<Collider2D>();

        end.transform.position = new Vector3(end.transform.position.x, transform.position.y, end.transform.position.z);
    }

    // Update is called once per frame
    void Update() {
        DoCheck();

        // Easing toward a point that stays 0.1 ahead moves speed*deltaTime*0.1 units per frame.
        // For example, speed 5 at 60 fps gives about 0.0083 units per frame, or 0.5 units per
        // second.
        transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x + 0.1f, transform.position.y, transform.position.z), speed * Time.deltaTime);

        DoCheck();
    }

    void DoCheck() {
        // The cast truncates toward zero, so 3.9 and -0.9 become 3 and 0. The reset therefore
        // fires anywhere in the one-unit band whose truncation matches end's x.
        int x = (int) transform.position.x;
        int y = (int) transform.position.y;

        int endX = (int) end.transform.position.x;
        int endY = (int) end.transform.position.y;

        Vector2 pos = new Vector2(x,y);
        Vector2 endPos = new Vector2(endX,endY);

        if(pos == endPos) {
            transform.position = new Vector3(startX, transform.position.y, transform.position.z);
        }
    }
}
