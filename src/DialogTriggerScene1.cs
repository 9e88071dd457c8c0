/*
 * On its first Update, starts one coroutine that waits delayBetweenDialogs seconds before each of
 * four named dialogs and then asks dialogMgr to show it, so each dialog replaces the one before.
 * playedAll keeps the sequence from starting again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogTriggerScene1 : MonoBehaviour
{
    public List<string> dialogNames;
    public int delayBetweenDialogs = 1;
    public DialogManager dialogMgr;
    public bool playedAll;

    void Start() {
        // This replaces any list assigned in the Inspector. Each name has to match a child's name
        // under the DialogManager.
        dialogNames = new List<string> {"helloWelcome", "WhoIAm", "So", "ToDo"};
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
            Debug.Log("Showed dialog");
        }
    }

}
