/*
 * Launches its object upward at 8 units per second when it starts.
 */
using UnityEngine;

public class Power : MonoBehaviour {
    void Start() {
        GetComponent<Rigidbody>().velocity = new Vector3(0, 8, 0);
    }
}
