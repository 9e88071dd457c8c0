/*
 * Eases the camera each frame toward target, or toward lookAtObj while lookingAt is set, and keeps
 * the camera's own z. Other scripts drive it through LookAt/StopLookAt, Zoom/StopZoom and Shake.
 * StopZoom returns to the orthographic size recorded at Start, so any number of zoom steps is
 * undone by resetting rather than by reversing them.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
    public GameObject target;
    public float speed = 5f;
    public bool lookingAt;
    public GameObject lookAtObj;
    public float shakeMagnitude = 0.7f, dampingSpeed = 1f;
    public float initialOSize;
    public float shakeDuration;
    public bool shaking;

    void Start() {
        initialOSize = GetComponent<Camera>().orthographicSize;
    }

    // Update is called once per frame
    void Update()
    {

        // A Lerp by speed*deltaTime covers a fixed fraction of the remaining gap each frame. For
        // example, speed 5 at 60 fps moves about 8% of the way, slowing as the camera nears its
        // goal.
        float evalSpeed = speed * Time.deltaTime;
        Vector3 targetPos = new Vector3(target.transform.position.x, target.transform.position.y, transform.position.z);
        if(!lookingAt) {
            transform.position = Vector3.Lerp(transform.position, targetPos, evalSpeed);
        } else if(lookingAt) {
            Vector3 targetPosC = new Vector3(lookAtObj.transform.position.x, lookAtObj.transform.position.y, transform.position.z); 
            transform.position = Vector3.Lerp(transform.position, targetPosC, evalSpeed);
        }

        if(shakeDuration > 0)
        {
            // The random offset lands on top of the eased position, so the next frame's Lerp
            // starts from the shaken point.
            transform.localPosition = transform.position + Random.insideUnitSphere * shakeMagnitude;
            // shakeDuration drops by dampingSpeed per second, so with dampingSpeed 1, Shake(0.5f)
            // jitters for about half a second.
            shakeDuration -= Time.deltaTime * dampingSpeed;
        }
    }

    public void LookAt(GameObject lookAt) {
        lookingAt = true;
        lookAtObj = lookAt;
    }

    public void StopLookAt() {
        lookingAt = false;
        lookAtObj = null;
    }

    public void Zoom(float zoomVal) {
        // Subtracting shrinks the view, which zooms in. Repeated calls stack: size 5 with camZoom
        // 2 gives 3.
        GetComponent<Camera>().orthographicSize -= zoomVal;
    }

    public void StopZoom() {
        GetComponent<Camera>().orthographicSize = initialOSize;
    }

    public void Shake(float duration)
    {
        shaking = true;
        shakeDuration = duration;
    }
}
