/*
 * Keeps its dialogs as children, hides them at start, and shows at most one at a time. showDialog
 * picks a child by name, and the next Update activates it. Once that Dialog has typed its whole
 * text and stopOnEnd is set, the dialog is reset, hidden and dropped. Switching dialogs first
 * resets and hides the current one.
 */
using UnityEngine;

public class DialogManager : MonoBehaviour {
    public GameObject shownDialog;
    public bool showingDialog;
    public bool stopOnEnd = true;

    // Start is called before the first frame update
    void Start() {
        foreach(Transform child in transform) {
            child.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update() {
        
        // Activation waits for Update, so a dialog chosen by showDialog appears one frame later.
        if(shownDialog != null && !showingDialog) {
            shownDialog.SetActive(true);
            showingDialog = true;
        }

        if(showingDialog) {
            Dialog sd = shownDialog.GetComponent<Dialog>();
            // With stopOnEnd set, the dialog closes on the frame its last character is written.
            if(sd.charIdx == sd.dialogContent.Length && stopOnEnd) {
                reloadSD();
                shownDialog.SetActive(false);
                showingDialog = false;
                shownDialog = null;
            }
        }
    }

    public void showDialog(string name) {
        stopShowingDialog();

        // There is no break, so if several children share the name, the last one wins. If no child
        // matches, shownDialog stays null and nothing shows.
        foreach(Transform child in transform) {
            if(child.gameObject.name == name) {
                shownDialog = child.gameObject;
            }
        }
    }

    public void stopShowingDialog() {
        if(shownDialog != null) {
            reloadSD(); // clear content
            shownDialog.SetActive(false);
        }

        shownDialog = null;
        showingDialog = false;
    }

    public void reloadSD() {
        shownDialog.GetComponent<Dialog>().Reset();
    }

}
