using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the program does: a scene loaded by Program.Start, then typed commands.
public class Play
{
    readonly StringWriter output = new StringWriter();
    int read;
    // Each enemy seen: the game time it came, its side and the velocity it was launched with.
    public readonly Dictionary<GameObject, (float time, int side, float launch)> spawned = new Dictionary<GameObject, (float, int, float)>();

    static Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName());
    }

    // A new program's clock, pause and sound setting.
    public Play(string scene)
    {
        Console.SetOut(output);
        Time.timeScale = 1;
        PauseMenu.paused = false;
        Engine.quit = false;
        PlayerPrefs.SetInt("ch", 1);
        Program.Start(scene);
    }

    // Runs the commands; returns all printed since the last call.
    public string Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Command(command);
        string all = output.ToString(), printed = all.Substring(read);
        read = all.Length;
        return printed;
    }

    public static GameObject Player => GameObject.Find("player");
    public static GameObject MainCamera => GameObject.Find("Main Camera");
    public static float X(GameObject g) => g.transform.position.x;
    public static string Tap(float side) => side < 0 ? "tap 100 360" : "tap 1180 360";

    // The nearest living enemy within reach of the player.
    public static GameObject Nearest(float reach)
    {
        return GameObject.FindGameObjectsWithTag("Enemy").Where(e => !e.GetComponent<Enemy>().dead && Math.Abs(X(e) - X(Player)) < reach)
            .OrderBy(e => Math.Abs(X(e) - X(Player))).FirstOrDefault();
    }

    // Plays frame by frame until done holds or the time is up; with strike, it taps the side of
    // each living enemy that comes within 14 units. It notes each enemy's coming and launch.
    public bool Until(Func<bool> done, float seconds, bool strike = false)
    {
        for (int frame = 0; frame < seconds / Engine.Frame; frame++)
        {
            GameObject target = strike ? Nearest(14) : null;
            if (target != null)
                Program.Command(Tap(X(target) - X(Player)));
            Program.Command("wait 0.02");
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
                if (!spawned.TryGetValue(enemy, out var seen))
                    spawned[enemy] = (Time.time, Math.Sign(X(enemy) - X(MainCamera)), 0);
                else if (seen.launch == 0)
                    spawned[enemy] = (seen.time, seen.side, enemy.GetComponent<Rigidbody2D>().velocity.x);
            if (done())
                return true;
        }
        return false;
    }
}
