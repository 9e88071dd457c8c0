/*
 * Drives the ship's damaged state: while shipIsHit is set, each frame shows the alarm and hit UI
 * and shakes the main camera. It waits 100 seconds and then loads "Mars". It also checks for
 * damage once, 20 seconds after the first Update. HitShip sets the flag and ShipOutFix clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShipScript : MonoBehaviour
{
    /// <summary>
    /// Static, so the value lasts across scene loads and later instances of this script skip the
    /// Mars load.
    /// </summary>
    public static bool isInMars=false;
    public bool shipIsHit;
    public GameObject alarm;
    public GameObject shipHitUI;
    public bool startedDmgCoroutine;
    // Start is called before the first frame update
    void Start()
    {
        shipHitUI.SetActive(false);
        alarm.SetActive(false);
        StartCoroutine(loadMars());
    }

    // Update is called once per frame
    void Update()
    {
        if(shipIsHit){
            shipHitUI.SetActive(true);
            alarm.SetActive(true);
            Camera.main.GetComponent<CameraBehaviour>().Shake(0.2f);
        }else{
            shipHitUI.SetActive(false);
            alarm.SetActive(false);
        }
        // The flag is never reset, so dmg starts only once for each instance.
        if(!startedDmgCoroutine){
            startedDmgCoroutine=true;
            StartCoroutine(dmg());
        }
    }

    public void HitShip(){
        shipIsHit=true;
    }

    IEnumerator loadMars(){
        yield return new WaitForSeconds(100);
        if(!isInMars){
            isInMars=true;
            SceneManager.LoadScene("Mars");
        }
    }
    IEnumerator dmg(){
        yield return new WaitForSeconds(20);
        if(GameObject.FindWithTag("ship").GetComponent<ShipScript>().shipIsHit){
            // If the ship is still hit at the 20 second mark, these two lines take 20 health in
            // total.
            GameObject.FindWithTag("Player").GetComponent<Player>().health-=10;
            GameObject.FindWithTag("Player").GetComponent<Player>().health-=10;
        }
    }
}
