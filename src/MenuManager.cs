/*
 * Shows the stored highscore, or 0 when none is saved, and loads the Main scene when a game is
 * started.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour {
    public Text highscoreText;

    void Start() {
        highscoreText.GetComponent<Text>().text = "HIGHSCORE: " + GetHighscore().ToString();
    }

    public void StartGame() {
        SceneManager.LoadScene("Main");
    }

    int GetHighscore() {
        if (PlayerPrefs.HasKey("highscore")) {
            return PlayerPrefs.GetInt("highscore");
        }
        return 0;
    }
}
