/*
 * Runs one round of play. Start resets the score and spawns a random rabbit every spawnWait
 * seconds until gameOver is set. Other scripts report hits and the end of the game through the
 * Instance singleton set in Awake. Restart and BackToMenu store the highscore before changing
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    public GameObject gameOverMenu;
    public GameObject rabbitMiddle, rabbitLeft, rabbitRight;
    public float spawnWait;
    public int score;
    public Text scoreText;
    public Text gameOverScoreText;
    public bool gameOver;

    private static GameManager instance;
    public static GameManager Instance {
        get {
            return instance;
        }
    }

    void Awake() {
        instance = this;
    }

    // Start is called before the first frame update
    void Start() {
        score = 0;
        gameOverMenu.SetActive(false);
        StartCoroutine("SpawnRabbit");
    }

    public void UpdateScore() {
        score++;
        scoreText.GetComponent<Text>().text = "Score: " + score.ToString();
    }

    public void BackToMenu() {
        SceneManager.LoadScene("Menu");
        SaveScore();
    }

    void SaveScore() {
        // Only a strictly higher score overwrites the stored value, which counts as 0 when nothing
        // is stored.
        if (PlayerPrefs.GetInt("highscore", 0) < score) {
            PlayerPrefs.SetInt("highscore", score);
        }
    }

    public void FinishGame() {
        gameOverMenu.SetActive(true);

        // This check runs before anything is saved, so a score of 12 against a stored 10 shows a
        // new highscore, while a tie shows the plain score.
        if (PlayerPrefs.GetInt("highscore", 0) < score) {
            gameOverScoreText.GetComponent<Text>().text = "New highscore: " + score.ToString();
        } else {
            gameOverScoreText.GetComponent<Text>().text = "Score: " + score.ToString();
        }
    }

    public void Restart() {
        SaveScore();
        SceneManager.LoadScene("Main");
    }

    IEnumerator SpawnRabbit() {
        GameObject[] rabbits = { rabbitLeft, rabbitMiddle, rabbitRight };
        while (!gameOver) {
            Vector3 spawnPosition = new Vector3(0f, 0f, 0f);
            Quaternion spawnRotation = new Quaternion();

            // The integer Range excludes its upper bound, so the index is 0, 1 or 2.
            Instantiate(rabbits[UnityEngine.Random.Range(0, rabbits.Length)], spawnPosition, spawnRotation);

            yield return new WaitForSeconds(spawnWait);
        }
    }
}
