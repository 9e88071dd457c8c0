using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AsteroidScript : MonoBehaviour {

    public int lifeTimeSeconds = 5;
    public BoxCollider2D coll2d;
    public ShipScript ship;

    public Vector2 initialScale;

    // Start is called before the first frame update
    void Start() {
        initialScale = transform.localScale;

        ship = GameObject.FindWithTag("ship").GetComponent<ShipScript>();

    }

    // Each time the pool shows it again, the asteroid lives out lifeTimeSeconds anew.
    void OnEnable() {
        StartCoroutine(life());
    }

    // Update is called once per frame
    void Update() {
        Vector2 mPos = GameObject.FindWithTag("screenCursor").transform.position;
        if(coll2d.OverlapPoint(mPos)) {
            Reset();
            gameObject.SetActive(false);
        }

        // Grows 0.001 per frame, so growth depends on frame rate; at 60 fps over 5 seconds that is
        // about 0.3 added scale.
        transform.localScale = new Vector2(transform.localScale.x + 0.001f, transform.localScale.y + 0.001f);
    }

    /// <summary>
    /// Restores the starting scale so a pooled asteroid looks fresh when reactivated.
    /// </summary>
    void Reset() {
        transform.localScale = initialScale;
    }

    /// <summary>
    /// If the asteroid isn't cursor-hit within lifeTimeSeconds, it damages the ship and goes back
    /// to the pool inactive.
    /// </summary>
    private IEnumerator life() {
        yield return new WaitForSeconds(lifeTimeSeconds);
        ship.HitShip();
        Reset();
        gameObject.SetActive(false);
    }
}
