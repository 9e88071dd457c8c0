/*
 * Collects every child of poolContainer into a pool and hides them all at start. Then, every
 * period seconds, it switches a randomly chosen pool member on; choosing one that is already
 * active leaves it as it is.
 */
using System.Collections.Generic;
using UnityEngine;

public class AsteroidSpawner : MonoBehaviour
{
    public int spawnDelay = 5;
    public float period = 5f;

    public GameObject poolContainer;

    public List<GameObject> pool;

    private float nextActionTime;

    // Start is called before the first frame update
    void Start()
    {
        pool = new List<GameObject>();
        foreach (Transform child in poolContainer.transform) {
            GameObject go = child.gameObject;
            go.SetActive(false);
            pool.Add(go);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // nextActionTime starts at 0, so the first asteroid shows on the first frame. Adding
        // period, rather than resetting from Time.time, keeps spawns on fixed multiples of period.
        if(Time.time > nextActionTime ) {
            nextActionTime += period;
            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to Count-1.
            pool[Random.Range(0, pool.Count)].SetActive(true);

        }

    }
}
