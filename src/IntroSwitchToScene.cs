using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroSwitchToScene : MonoBehaviour {
    public Animator anim;

    // Start is called before the first frame update
    IEnumerator Start() {
        yield return StartCoroutine(PlayAndWaitForAnim(anim));
    }

    // Update is called once per frame
    void Update() {

    }

    public IEnumerator PlayAndWaitForAnim(Animator anim) {
        // Wait until the animator has entered the animation state
        while(!anim.GetCurrentAnimatorStateInfo(0).IsName("ThumbMarsIntro")) {
            yield return null;
        }

        // Wait until the animation completes
        while(anim.GetCurrentAnimatorStateInfo(0).normalizedTime % 1f < 0.99f) {
            yield return null;
        }

        // Animation has finished
        SceneManager.LoadScene("MainMenu");
    }
}
