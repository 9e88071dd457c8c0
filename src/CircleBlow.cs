/*
 * Builds a three-step keyframe path on the ScriptAnimator and plays it once: hold the start
 * position, move UpYOffset along y (downward with the default -5), then a keyframe that keeps that
 * position and sets scale 20. Init has to run before addKeyframe, because Init creates the list.
 */
using UnityEngine;

public class CircleBlow : MonoBehaviour {
    public ScriptAnimator sanim;

    public float UpYOffset = -5f;

    // Start is called before the first frame update
    void Start() {

        // Speed 10 with no looping, so the animator stops advancing after the third keyframe.
        sanim.Init(10f, false);

        sanim.addKeyframe(makeNewKeyframeWithV2(new Vector2(transform.position.x, transform.position.y), transform.localScale));
        sanim.addKeyframe(makeNewKeyframeWithV2(new Vector2(transform.position.x, transform.position.y + UpYOffset), transform.localScale));
        // Only the scale differs from the previous keyframe.
        sanim.addKeyframe(makeNewKeyframeWithV2(new Vector2(transform.position.x, transform.position.y + UpYOffset), new Vector2(20f,20f)));
        
    }

    private ScriptAnimatorKeyFrames makeNewKeyframeWithV2(Vector2 pos, Vector2 size) {
        ScriptAnimatorKeyFrames keyframe = new ScriptAnimatorKeyFrames();
        keyframe.setKeyFramePos(pos.x, pos.y);
        keyframe.setSizes(size.x, size.y);
        return keyframe;
    }

    // Update is called once per frame
    void Update() {
        sanim.UpdateAnimator(transform);
    }
}
