using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneOnTouch : MonoBehaviour
{
    public string sceneName;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Both trigger and solid contacts load the scene, so it works for either kind of collider.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other) {
        handleCollision(other.gameObject);
    }

    private void OnCollisionEnter2D(Collision2D other) {
        handleCollision(other.gameObject);
    }

    private void handleCollision(GameObject other) {
        if(other.tag == "Player") {
            // Loading by name needs sceneName to be in the build settings; an empty or unknown
            // name fails at load time.
            SceneManager.LoadScene(sceneName);
        }
    }
}
