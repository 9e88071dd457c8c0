/*
 * Types dialogContent into the TMP_Text on dialogText, follows the player at yOff below them, and
 * hides its own object lifeTimeSec seconds after it starts. With loop set, the text is cleared and
 * retyped after the last character. DialogManager watches charIdx to know when typing has
 * finished, and calls Reset to clear the dialog for its next use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Dialog : MonoBehaviour {
    public string dialogContent;
    public float delayBetweenChars = 0.125f;
    public GameObject dialogText;
    public int charIdx;

    public bool loop;

    public float yOff = -1.83f;
    public int lifeTimeSec = 1;
    public bool life_S;

    // Start is called before the first frame update
    void Start() {
    }

    private IEnumerator life() {
        yield return new WaitForSeconds(lifeTimeSec);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update() {
        // life_S makes the lifetime coroutine start only once per showing; Reset clears it so the
        // next showing gets a fresh timer.
        if(!life_S) {
            StartCoroutine(life());
            life_S = true;
        }


        Vector2 ppos = GameObject.FindWithTag("Player").transform.position;
        transform.position = new Vector3(ppos.x, ppos.y + yOff, -200);



        // UpdateC does its work before its first yield, so one character is written per frame. The
        // trailing wait only delays the end of that coroutine, not the next character.
        StartCoroutine(UpdateC());

    }

    IEnumerator UpdateC() {
        if(!loop) {
            if(charIdx < dialogContent.Length) {
                WriteChar();
            }
        } else if(loop) {
            if(charIdx < dialogContent.Length) {
                WriteChar();
            } else if(charIdx > dialogContent.Length - 1) {
                charIdx = 0;
                dialogText.GetComponent<TMP_Text>().text = "";
                
            }
        }
        yield return new WaitForSeconds(delayBetweenChars);

    }

    public void WriteChar() {
        dialogText.GetComponent<TMP_Text>().text += dialogContent[charIdx];
        charIdx += 1;
    }

    public void Reset() {
        life_S = false;
        dialogText.GetComponent<TMP_Text>().text = "";
        charIdx = 0;
    }
}
