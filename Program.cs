// Does Unity's part: builds the Menu and Main scenes and plays typed lines.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    public static void Main() {
        Begin();
        Show();
        // Input is read until it ends, and the active objects are shown once before the first line
        // and again after each one.
        for (string line; (line = Console.ReadLine()) != null; Show()) {
            Play(line);
        }
    }

    public static void Begin() {
        // Scenes are stored as factories, so each Engine.Load builds new objects and a reload
        // starts again from these values.
        Engine.scenes["Menu"] = () => {
            Text highscore = new();
            return new[] { new GameObject("Menu", highscore, new MenuManager { highscoreText = highscore }) };
        };
        Engine.scenes["Main"] = () => {
            Text score = new() { text = "Score: 0" }, gameOverScore = new();
            GameObject gameOver = new("GameOver", gameOverScore);
            return new[] { gameOver,
                new GameObject("Score", score, new GameManager { gameOverMenu = gameOver, scoreText = score, gameOverScoreText = gameOverScore,
                    rabbitLeft = Rabbit(-2), rabbitMiddle = Rabbit(0), rabbitRight = Rabbit(2), spawnWait = 2 }),
                new GameObject("Player", new Player { speed = 4, length = 6, posX = -3,
                    carrot = new("Carrot", new Rigidbody(), new Collider { tag = "Bullet", size = 0.2f }, new Power(), new Bullet()) }) };
        };
        Engine.Load("Menu");
    }

    static GameObject Rabbit(float x) {
        return new("Rabbit", new Collider { size = 1 }, new Collision(), new DestroyByTime { lifetime = 4 }) { transform = { position = new(x, 2.5f, 0) } };
    }

    // See README.md for what each line does.
    public static void Play(string line) {
        Input.pressed = line == "space" ? KeyCode.Space : null;
        foreach (Component c in Engine.objects.Where(o => o.active).SelectMany(o => o.components)) {
            // Each line is also tried as the name of a public method declared on a component's own
            // class and called with no arguments; components without one are skipped.
            c.GetType().GetMethod(line, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)?.Invoke(c, null);
        }
        // An empty line runs five frames, which is 0.1 seconds of game time; any other line runs
        // one frame.
        for (int i = line == "" ? 5 : 1; i > 0; i--) {
            Engine.Step();
        }
    }

    static void Show() {
        foreach (GameObject o in Engine.objects.Where(o => o.active)) {
            Console.WriteLine($"{o.name} {o.transform.position.x:0.00} {o.transform.position.y:0.00} {o.GetComponent<Text>()?.text}");
        }
        Console.WriteLine();
    }
}
