/*
 * Plays a list of position and scale keyframes on a given transform, one keyframe at a time. Each
 * UpdateAnimator call moves the transform toward the current keyframe's position at speed units
 * per second and eases its scale toward the keyframe size. Once the transform is within 0.001 of
 * that position, the index advances. Init has to be called first to create the list, then
 * keyframes are added, and the owner calls UpdateAnimator every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScriptAnimator : MonoBehaviour {

    public List<ScriptAnimatorKeyFrames> keyframes;
    public int keyframeIdx;
    public bool playing, readyForNext=true;

    public float speed;

    public bool canLoop;

    public void Init(float speed, bool canLoop) {
        keyframes = new List<ScriptAnimatorKeyFrames>();

        this.speed = speed;

        this.canLoop = canLoop;
    }

    public void UpdateAnimator(Transform otherTransform) {

        if(keyframes.Count != 0) {
            if(readyForNext) {
                // Past the last keyframe, looping rewinds to the first. Without looping, every
                // later call returns here and leaves the transform where it is.
                if(keyframeIdx > keyframes.Count - 1) {
                Debug.Log("End of keyframes");
                    if(canLoop) {
                        keyframeIdx = 0;
                    } else if(!canLoop) {
                        return;
                    }
                }
                playing = true;
                readyForNext = false;
            }

            Vector2 currentPosV2 = new Vector2(keyframes[keyframeIdx].posX, keyframes[keyframeIdx].posY);
            Vector2 currentSizesV2 = new Vector2(keyframes[keyframeIdx].sizeX, keyframes[keyframeIdx].sizeY);
            if(playing) {
                // MoveTowards keeps a constant speed, so speed 10 covers 5 units in half a second.
                // The scale Lerp closes only a fraction of its gap each frame, so the scale may
                // still differ when the position arrives.
                otherTransform.position = Vector2.MoveTowards(otherTransform.position, currentPosV2, speed * Time.deltaTime);
                otherTransform.localScale = Vector2.Lerp(otherTransform.localScale, currentSizesV2, speed * Time.deltaTime);

                
            }
            // Only position decides arrival, so a keyframe at the current position is passed on
            // the frame it begins.
            if(Vector2.Distance(otherTransform.position, currentPosV2) < 0.001f) {
                playing = false;
                readyForNext = true;
                keyframeIdx += 1;
            }
        } else {
            Debug.Log("No keyframes available.");
        }
    }

    public void addKeyframe(ScriptAnimatorKeyFrames k) {
        keyframes.Add(k);
    }
}

/// <summary>
/// Holds one keyframe's target position and scale; its fields stay zero until set.
/// </summary>
public class ScriptAnimatorKeyFrames {
    public float posX;
    public float posY;
    public float sizeX;
    public float sizeY;

    public ScriptAnimatorKeyFrames() {

    }

    public void setKeyFramePos(float posX, float posY) {
        this.posX = posX;
        this.posY = posY;
    }

    public void resetKeyframePos() {
        posX = 0;
        posY = 0;
    }

    public void setSizes(float sizeX, float sizeY) {
        this.sizeX = sizeX;
        this.sizeY = sizeY;
    }
}
