/*
 * xUnit tests drive the game through Program.Play, as the console does, and check the active
 * objects in Engine's static state. The constructor gives each test a new temporary prefs folder
 * and loads the Menu scene again, so a high score saved by one test does not reach another.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, as the engine is static.
public class GameTests {
    public GameTests() {
        PlayerPrefs.folder = Directory.CreateTempSubdirectory().FullName;
        Program.Begin();
    }

    static GameObject[] Named(string name) { return Engine.objects.Where(o => o.active && o.name == name).ToArray(); }
    static string Text(string name) { return Named(name)[0].GetComponent<Text>().text; }
    static void Play(params string[] lines) { Array.ForEach(lines, Program.Play); }
    static void Wait(int lines) { Play(Enumerable.Repeat("", lines).ToArray()); }

    [Fact]
    public void RabbitsComeEverySpawnWait() {
        Play("StartGame");
        Assert.Single(Named("Rabbit"));
        // 21 empty lines run 105 frames, which is 2.1 seconds, just past the spawnWait of 2 set in
        // Program.Begin.
        Wait(21);
        Assert.Equal(2, Named("Rabbit").Length);
    }

    // Waits until the player passes x, then presses Space twice: fireRate lets one carrot fly.
    static void ThrowAt(float x) {
        // Each pass waits 0.1 seconds, and the assert gives up after 40 passes, which is 4
        // seconds, if the player never comes within 0.25 of x.
        for (int line = 0; Math.Abs(Named("Player")[0].transform.position.x - x) > 0.25; line++) {
            Assert.True(line < 40);
            Wait(1);
        }
        Play("space", "space");
        Wait(12);
    }

    [Fact]
    public void HitScoresAndMissEndsTheRound() {
        Play("StartGame", "", "", "");
        GameObject rabbit = Named("Rabbit")[0];
        ThrowAt(rabbit.transform.position.x);
        string score = Text("Score"); // 2 where two rabbits share the hole
        Assert.NotEqual("Score: 0", score);
        Assert.DoesNotContain(rabbit, Engine.objects);
        Assert.Empty(Named("Carrot"));
        ThrowAt(1);
        Assert.Equal("New high" + score.ToLower(), Text("GameOver"));
        // 41 empty lines run 4.1 seconds, past the rabbits' lifetime of 4 set in Program.
        Wait(41);
        Assert.Empty(Named("Rabbit"));
    }

    [Fact]
    public void MenuAndButtonsKeepTheBest() {
        Assert.Equal("HIGHSCORE: 0", Text("Menu"));
        Play("StartGame", "UpdateScore", "UpdateScore", "Restart", "UpdateScore", "UpdateScore", "FinishGame");
        Assert.Equal("Score: 2", Text("GameOver"));
        Play("Restart", "UpdateScore", "BackToMenu");
        Assert.Equal("HIGHSCORE: 2", Text("Menu"));
    }
}
