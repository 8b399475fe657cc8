/*
 * Plays this object's AudioSource whenever anything collides with it.
 */
using UnityEngine;

public class BoundaryController : MonoBehaviour {

    void OnCollisionEnter2D(Collision2D collision) {
        
        this.gameObject.GetComponent<AudioSource>().Play();
    }
}
