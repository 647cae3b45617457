/*
 * When a bullet overlaps this object at height 1.6 or higher, both objects are destroyed and the
 * score rises by one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Collision : MonoBehaviour {
    void OnTriggerStay(Collider col) {
        if (col.tag == "Bullet") {
            if (col.gameObject.transform.position.y >= 1.6) {
                Destroy(gameObject);
                Destroy(col.gameObject);
                GameManager.Instance.UpdateScore();
            }
        }
    }
}
