using UnityEngine;

public class Player : MonoBehaviour {
    public float speed;
    public float length;
    public float posX;
    public float fireRate = 5f;
    public GameObject carrot;
    private float fireTimer;

    // Start is called before the first frame update
    void Start() {
        fireTimer = Time.time;
    }

    // Update is called once per frame
    void Update() {
        // PingPong sweeps x from posX to posX + length and back, e.g. speed 2 and length 4 give
        // one sweep every 2 seconds.
        transform.position = new Vector3(posX + Mathf.PingPong(speed * Time.time, length), -4, 0);

        if (Input.GetKeyDown(KeyCode.Space) || Input.touchCount > 0) {
            // With fireRate 5, shots are at least 0.2 seconds apart.
            if (Time.time >= (1 / fireRate) + fireTimer) {
                fireTimer = Time.time;
                Instantiate(carrot, transform.position, new Quaternion());
            }
        }
    }
}
