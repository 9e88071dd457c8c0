using UnityEngine;

/// <summary>
/// Hides the shipHit object when the scene starts.
/// </summary>
public class sceneEnterShip : MonoBehaviour
{
    public GameObject shipHit;
    // Start is called before the first frame update
    void Start()
    {
        shipHit.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
