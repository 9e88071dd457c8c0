/*
 * Plays the dialogs in dialogNames through the DialogManager found by its tag, one every
 * delayBetweenDialogs seconds, starting on the first Update. playedAll keeps the sequence from
 * restarting, and each showDialog call replaces the dialog already showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogTriggerScene2 : MonoBehaviour
{
    /// <summary>
    /// Start does not reassign this list, so a list set in the Inspector is used as it is.
    /// </summary>
    public List<string> dialogNames = new List<string> {"EnterShip"};
    public int delayBetweenDialogs = 1;
    public DialogManager dialogMgr;
    public bool playedAll;

    void Start() {
        // The scene needs an object tagged dialogManager that carries a DialogManager.
        dialogMgr = GameObject.FindWithTag("dialogManager").GetComponent<DialogManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!playedAll) {
            StartCoroutine(loadDialogs());
            playedAll = true;
        }
    }

    private IEnumerator loadDialogs() {
        for (int i = 0; i < dialogNames.Count; i++)
        {
            yield return new WaitForSeconds(delayBetweenDialogs);
            dialogMgr.showDialog(dialogNames[i]);
        }
    }

}
