using UnityEngine;

public class DialogTrigger : MonoBehaviour
{
    public DialogManager dManager;
    public string dialogName;
    public bool showingDialog;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The local flag follows the manager, so it clears when any dialog ends, not just this
        // one.
        if(showingDialog && !dManager.showingDialog) {
            showingDialog = false;
        }
    }

    /// <summary>
    /// Each player entry restarts the named dialog, even if it is already showing.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other) {
        if(other.gameObject.tag == "Player") {
            dManager.showDialog(dialogName);
            showingDialog = true;
        }
    }
}
