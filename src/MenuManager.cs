/*
 * Public handlers for menu buttons. They load the Game or MainMenu scene, quit, or move the
 * camTargetMenu object to x 26 to show the About area; AboutBack moves that object back to the
 * origin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public void LoadPlayScene() {
        SceneManager.LoadScene("Game");
    }

    public void About() {
        GameObject.FindWithTag("camTargetMenu").transform.position = new Vector2(26, 0);
    }

    public void Exit() {
        Application.Quit();
    }

    public void LoadMenu() {
        SceneManager.LoadScene("MainMenu");
    }
}
