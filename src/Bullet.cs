/*
 * Ends the game once a bullet rises above height 5, and only the first time.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
    void Update() {
        if (transform.position.y > 5f && !GameManager.Instance.gameOver) {
            GameManager.Instance.gameOver = true;
            GameManager.Instance.FinishGame();
        }
    }
}
