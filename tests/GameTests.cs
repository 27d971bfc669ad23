/*
 * Plays the game through `Play` and checks both what it prints and the state of the shared world.
 * Each test builds a `Play` at one scene, then sends commands: `wait` for seconds, `press` an
 * object and method, `tap` or `click` at screen x and y, and `key`. The tests then read the
 * printed lines, the objects and the static fields `stick.count`, `playern.dead`,
 * `stick.internTurn` and `Time.timeScale`. Because the engine is one static world, saved settings
 * and the player-prefs file carry over between tests. The `Play` constructor resets only the
 * clock, the pause, the quit flag and the sound setting.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// One test a job of the game, played through the scenes and commands.
public class JobTests
{
    [Fact]
    public void SplashLoadsTheMenuAfterThreeSeconds()
    {
        Play play = new Play("splash");
        // The two waits total 3.1 s, so the menu must load after 2.9 s and no later than 3.1 s.
        Assert.DoesNotContain("scene: menu", play.Do("wait 2.9"));
        Assert.Contains("scene: menu", play.Do("wait 0.2"));
    }

    [Fact]
    public void LoaderLoadsTheMenuAfterTwoSeconds()
    {
        Play play = new Play("loader");
        // The waits total 1.9 s and then 2.1 s, bracketing the two-second delay.
        Assert.DoesNotContain("scene: menu", play.Do("wait 1.9"));
        Assert.Contains("scene: menu", play.Do("wait 0.2"));
    }

    [Fact]
    public void PlayFromTheMenuLoadsTheGame()
    {
        Play play = new Play("menu");
        // Pressing play first runs the animation, so the scene is still the menu at 0.1 s and has
        // loaded by 0.3 s.
        string pressed = play.Do("press menu eload", "wait 0.1");
        Assert.Contains("bling shown", pressed);
        Assert.Contains("bling trigger: b", pressed);
        Assert.DoesNotContain("scene: stick", pressed);
        Assert.Contains("scene: stick", play.Do("wait 0.2"));
    }

    [Fact]
    public void IntroPanelOpensAndCloses()
    {
        Play play = new Play("menu");
        Assert.Contains("intro shown", play.Do("press menu intror"));
        Assert.Contains("intro hidden", play.Do("press menu close"));
    }

    [Fact]
    public void StorePagesOpen()
    {
        Play play = new Play("menu");
        string opened = play.Do("press menu OpenRatingPage", "press menu shooty");
        play = new Play("stick");
        opened += play.Do("press Main Camera rate");
        // The two menu buttons and the in-game rate button should each print one store address,
        // three in all.
        Assert.Equal(3, opened.Split('\n').Count(line => line.StartsWith("open: https://play.google.com/store/")));
    }

    [Fact]
    public void BackTwiceQuitsAndATapResetsTheCount()
    {
        Play play = new Play("menu");
        // One escape only arms the quit; a second escape, 0.1 s later, quits through
        // `Application.Quit`, which sets `Engine.quit`.
        Assert.DoesNotContain("quit", play.Do("key escape", "wait 0.1"));
        Assert.Contains("quit", play.Do("key escape", "wait 0.1"));
        Assert.True(Engine.quit);

        play = new Play("stick");
        // The tap between two escapes resets the count, so the second escape arms again and only
        // the third one quits.
        Assert.DoesNotContain("quit", play.Do("key escape", "wait 0.04", "tap 100 360", "wait 0.04", "key escape", "wait 0.04"));
        Assert.Contains("quit", play.Do("key escape", "wait 0.04"));
    }

    [Fact]
    public void SoundPanelOpensClosesAndMutesTheGame()
    {
        Play play = new Play("menu");
        // One frame lets the sound panel start, which disables its button.
        play.Do("wait 0.02");
        Button button = GameObject.Find("sound").GetComponent<Button>();
        Assert.False(button.enabled);
        // A first click opens the panel (trigger c) and enables the button. A second click closes
        // it (trigger b), and the button stays enabled until the animation ends, somewhere between
        // 0.2 s and 0.26 s.
        Assert.Contains("sound trigger: c", play.Do("press sound OnButtonClick"));
        Assert.True(button.enabled);
        Assert.Contains("sound trigger: b", play.Do("press sound OnButtonClick", "wait 0.2"));
        Assert.True(button.enabled);
        play.Do("wait 0.06");
        Assert.False(button.enabled);

        // `Play`'s static constructor points `PLAYERPREFS` at a temporary file, so each `Save` can
        // be read back here.
        string prefs = Environment.GetEnvironmentVariable("PLAYERPREFS");
        // The constructor set ch=1; one press mutes (ch=0, bar shown), the next unmutes, and the
        // third leaves the game muted.
        Assert.Contains("bar shown", play.Do("press sound Sound"));
        Assert.Contains("ch=0", File.ReadAllText(prefs));
        Assert.Contains("bar hidden", play.Do("press sound Sound"));
        Assert.Contains("ch=1", File.ReadAllText(prefs));
        play.Do("press sound Sound");
        string game = play.Do("press menu eload", "wait 0.3");
        Assert.Contains("scene: stick", game);
        Assert.DoesNotContain("Main Camera sound", game);
        Assert.False(MainCamera.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void GameStartsWithWaveOneAndAds()
    {
        Play play = new Play("stick");
        string start = play.Do("wait 0.02");
        // An empty `out` text prints as the label followed by a bare line break.
        foreach (string line in new[] { "wave text: wave 1", "wave trigger: s", "out text: " + Environment.NewLine, "Main Camera sound: start",
            "ad: banner created", "ad: banner loaded", "ad: banner shown", "ad: interstitial created", "ad: interstitial loaded" })
            Assert.Contains(line, start);
    }

    [Fact]
    public void EnemiesComeFromBothSidesTowardThePlayer()
    {
        Play play = new Play("stick");
        // Striking keeps the player alive until twelve enemies have been recorded.
        Assert.True(play.Until(() => play.spawned.Count > 11, 30, strike: true));
        play.Do("wait 0.04");
        // Two launched in one frame both take the later one's direction, the launch direction
        // being one static value read in Start; every other enemy runs at the player.
        var alone = play.spawned.Values.Where(e => e.launch != 0 && !play.spawned.Values.Any(o => o.side != e.side && o.time == e.time)).ToList();
        Assert.Contains(alone, e => e.side < 0);
        Assert.Contains(alone, e => e.side > 0);
        // Side is the enemy's sign relative to the camera, so a negative product means the launch
        // points back toward the centre. For example, side +1 and launch −8 give −8.
        Assert.All(alone, e => Assert.True(e.launch * e.side < 0));
        foreach (var side in play.spawned.Values.GroupBy(e => e.side))
        {
            var times = side.Select(e => e.time).OrderBy(t => t).ToList();
            // On each side, consecutive arrivals come 0.28 s to 3.1 s apart.
            Assert.All(times.Zip(times.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 0.28f, 3.1f));
        }
        // Living enemies are drawn black.
        Assert.All(play.spawned.Keys.Where(e => !e.GetComponent<Enemy>().dead), e => Assert.Equal(new Color(0, 0, 0), e.GetComponentInChildren<SpriteRenderer>().color));
        Assert.Equal(1.2f, Time.timeScale);
    }

    [Fact]
    public void TapStrikesTheNearestEnemyOnThatSide()
    {
        Play play = new Play("stick");
        // Screen x 100 maps to (100/640 − 1) × 10 × 16/9 = −15 from the camera, so a tap with
        // nobody in reach is a miss (white trigger b) and the player moves to −15.
        string miss = play.Do("tap 100 360", "wait 0.2");
        Assert.Contains("white trigger: b", miss);
        Assert.Equal(-15, X(Player), 1);
        Assert.Equal(0, stick.count);

        GameObject target = null;
        Assert.True(play.Until(() => (target = Nearest(12)) != null, 10));
        // `side` is ±1, and `goal` is two units short of the target on the player's side, where
        // the player should stop after the strike.
        float side = Math.Sign(X(target) - X(Player)), speed = target.GetComponent<Rigidbody2D>().velocity.x, goal = X(target) - 2 * side;
        string hit = play.Do(Tap(side), "wait 0.02");
        Assert.Contains("Main Camera sound: hit", hit);
        Assert.Contains("score text: 1", hit);
        Assert.Equal(1, stick.count);
        Assert.True(target.GetComponent<Enemy>().dead);
        Assert.False(target.GetComponent<BoxCollider2D>().enabled);
        // The strike speeds the enemy away from the player.
        Assert.True((target.GetComponent<Rigidbody2D>().velocity.x - speed) * side > 0);
        // The body plays one of these six hit animations.
        Assert.Matches("body trigger: (h|hj|hk|fl|fr|fh)\r?\n", hit);
        play.Do("wait 0.2");
        Assert.InRange(X(Player), goal - 1, goal + 1);
        // A struck enemy is no longer black.
        Assert.NotEqual(0, target.GetComponentInChildren<SpriteRenderer>().color.r + target.GetComponentInChildren<SpriteRenderer>().color.g);
        Assert.NotNull(GameObject.Find("hit(Clone)"));
        play.Do("wait 3");
        // The hit effect is gone within the next 3 s.
        Assert.Null(GameObject.Find("hit(Clone)"));
    }

    [Fact]
    public void KeysAndMouseClickStrikeLikeATap()
    {
        Play play = new Play("stick");
        // The `d` key strikes right, so the player ends at 15; the following left click brings the
        // player back to 0 and prints a line holding only `l`.
        Assert.Contains("ani trigger: kr", play.Do("key d", "press Main Camera key", "wait 0.2"));
        Assert.Equal(15, X(Player), 1);
        string left = play.Do("click 100 360", "press Main Camera mousepos", "wait 0.2");
        Assert.Matches("(?m)^l\r?$", left);
        Assert.Contains("ani trigger: kl", left);
        Assert.Equal(0, X(Player), 1);
    }

    [Fact]
    public void DeathEndsTheGame()
    {
        // With the high score at 0, a score of 0 is shown as the high score.
        PlayerPrefs.SetInt("High", 0);
        Play play = new Play("stick");
        // No strikes are sent, so an enemy kills the player within 10 s.
        Assert.True(play.Until(() => playern.dead, 10));
        GameObject killer = Nearest(5);
        string death = play.Do();
        foreach (string line in new[] { "player sound: death", "over trigger: o", "high score text: HighScore : 0" })
            Assert.Contains(line, death);
        play.Do("wait 0.3");
        // Sampled 0.3 s after the death, then compared 0.2 s later: the killer moves away and the
        // music fades.
        float apart = Math.Abs(X(killer) - X(Player)), volume = MainCamera.GetComponent<AudioSource>().volume;
        play.Do("wait 0.2");
        Assert.True(Math.Abs(X(killer) - X(Player)) > apart);
        Assert.True(MainCamera.GetComponent<AudioSource>().volume < volume);
        // The panel appears 2.1 s after the death in all, and the player object is destroyed by
        // then.
        string panel = play.Do("wait 1.6");
        Assert.Contains("game over shown", panel);
        Assert.Contains("out text: Out", panel);
        Assert.Contains("score text: Score : 0", panel);
        Assert.Null(Player);
        // Two 4-second runs record the same count, so no enemy comes after the game ends.
        play.Until(() => false, 4);
        int count = play.spawned.Count;
        play.Until(() => false, 4);
        Assert.Equal(count, play.spawned.Count);
    }

    [Fact]
    public void InterstitialShowsAfterTheDeathInTheFourthGame()
    {
        Play play = new Play("stick");
        play.Do("wait 0.02");
        // Each reload starts a new game; reloading until `internTurn` is a multiple of 4 picks the
        // game that shows the ad.
        while (stick.internTurn % 4 != 0)
            play.Do("press Main Camera Reload", "wait 0.04");
        Assert.True(play.Until(() => playern.dead, 10));
        // The interstitial appears between 0.9 s and 1.1 s after the death.
        Assert.DoesNotContain("ad: interstitial shown", play.Do("wait 0.9"));
        Assert.Contains("ad: interstitial shown", play.Do("wait 0.2"));
    }

    [Fact]
    public void GameOverButtonsRestartOrGoToTheMenu()
    {
        Play play = new Play("stick");
        Assert.True(play.Until(() => stick.count > 0, 10, strike: true));
        Assert.True(play.Until(() => playern.dead, 10));
        // 2.1 s after the death matches the panel delay measured in `DeathEndsTheGame`.
        play.Do("wait 2.1");
        string again = play.Do("press Main Camera Reload", "wait 0.04");
        Assert.Contains("scene: stick", again);
        Assert.Contains("wave text: wave 1", again);
        Assert.Equal(0, stick.count);
        string menu = play.Do("press Main Camera menu", "wait 0.02");
        // Leaving for the menu destroys the banner.
        Assert.Contains("ad: banner destroyed", menu);
        Assert.Contains("scene: menu", menu);
    }

    [Fact]
    public void PauseHoldsEarlyAndLateInAGame()
    {
        Play play = new Play("stick");
        play.Do("wait 0.1");
        Button[] buttons = { GameObject.Find("resume").GetComponent<Button>(), GameObject.Find("home").GetComponent<Button>() };
        string paused = play.Do("press pause TogglePause", "wait 0.1");
        // Pausing slows time to 0.001 rather than 0 and enables both buttons (trigger g).
        Assert.Equal(0.001f, Time.timeScale);
        Assert.All(buttons, button => Assert.True(button.enabled));
        Assert.Contains("resume trigger: g", paused);
        Assert.Contains("home trigger: g", paused);
        string resumed = play.Do("press pause TogglePause", "wait 0.06");
        // Resuming restores 1; the buttons stay enabled for at least 0.06 s and are disabled by
        // 0.12 s.
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("resume trigger: b", resumed);
        Assert.Contains("home trigger: b", resumed);
        Assert.All(buttons, button => Assert.True(button.enabled));
        play.Do("wait 0.06");
        Assert.All(buttons, button => Assert.False(button.enabled));

        // Late in a game the speed has risen above 1, and a pause followed by a resume must
        // restore that 1.2 rather than 1.
        Assert.True(play.Until(() => Time.timeScale > 1, 30, strike: true));
        play.Do("press pause TogglePause", "wait 0.5");
        Assert.Equal(0.001f, Time.timeScale);
        play.Do("press pause TogglePause", "wait 0.2");
        Assert.Equal(1.2f, Time.timeScale);
    }

    [Fact]
    public void DeadEnemiesFarAwayAndWhatLeavesTheCameraAreRemoved()
    {
        Play play = new Play("stick");
        Assert.True(play.Until(() => stick.count > 0, 10, strike: true));
        GameObject dead = play.spawned.Keys.First(e => e.GetComponent<Enemy>().dead);
        float distance = 0;
        Assert.True(play.Until(() => Gone(dead, ref distance), 30, strike: true));
        // A dead enemy is removed about 40 units from the camera.
        Assert.InRange(distance, 39f, 41f);

        play = new Play("stick");
        Assert.True(play.Until(() => playern.dead, 10));
        GameObject killer = Nearest(5);
        Assert.True(play.Until(() => Gone(killer, ref distance), 30));
        // After the player's death, a living killer runs on and is removed about 100 units away.
        Assert.InRange(distance, 99f, 101.5f);
    }

    // Whether the enemy is gone; while it is there, its distance from the camera.
    static bool Gone(GameObject enemy, ref float distance)
    {
        // Destroyed enemies drop out of the tag search, so `distance` keeps the last value
        // measured before removal.
        if (!GameObject.FindGameObjectsWithTag("Enemy").Contains(enemy))
            return true;
        distance = Math.Abs(X(enemy) - X(MainCamera));
        return false;
    }

    [Fact]
    public void GroundTilesWrapAtTheEdges()
    {
        Play play = new Play("stick");
        GameObject[] tiles = GameObject.FindGameObjectsWithTag("pull");
        float[] before = tiles.Select(X).ToArray();
        // Two left misses move the player 30 units, which makes the ground wrap and print `pull`.
        Assert.Contains("pull", play.Do("tap 100 360", "wait 0.3", "tap 100 360", "wait 1.5"));
        float[] moved = tiles.Select((t, i) => X(t) - before[i]).ToArray();
        // Exactly one tile jumps 110.288 units left, and three tiles stay in place.
        Assert.Single(moved, m => Math.Abs(m + 110.288f) < 0.01f);
        Assert.Equal(3, moved.Count(m => m == 0));

        before = tiles.Select(X).ToArray();
        play.Do("tap 1180 360", "wait 0.3", "tap 1180 360", "wait 0.3", "tap 1180 360", "wait 1.5");
        // Three right taps make a tile jump the same 110.288 units right.
        Assert.Contains(tiles.Select((t, i) => X(t) - before[i]), m => Math.Abs(m - 110.288f) < 0.01f);
    }

    [Fact]
    public void NothingSinksBelowItsFloor()
    {
        Play play = new Play("stick");
        Player.transform.position = new Vector3(0, -20, 0);
        play.Do("wait 0.02");
        // One frame lifts a player placed at y −20 to its floor at −8.69; an enemy's floor is
        // −10.24.
        Assert.Equal(-8.69f, Player.transform.position.y);
        Assert.True(play.Until(() => play.spawned.Count > 0, 5));
        play.Do("wait 0.02");
        Assert.Equal(-10.24f, play.spawned.Keys.First().transform.position.y);
    }
}

// The rules that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void TheNextWaveComesAfterASevenSecondPauseAtTheBoundary()
    {
        Play play = new Play("stick");
        string printed = "";
        // An empty `Do` only collects each frame's output, so the wave line is caught in the frame
        // it appears.
        Assert.True(play.Until(() => (printed += play.Do()).Contains("wave text: wave 2"), 60, strike: true));
        // Spawns 21 and 22 wait 7 s; the 23rd, scheduled at stage + 2, brings the wave.
        Assert.InRange(play.spawned.Count, 21, 22);
        // Only one to three enemies arrived in the last 6.9 s, which shows the seven-second pause
        // before the wave.
        Assert.InRange(play.spawned.Values.Count(e => e.time > Time.time - 6.9f), 1, 3);
        Assert.Contains("cloud trigger: c", printed);
    }

    [Fact]
    public void StrikesReachFifteenUnitsAndSkipDeadEnemies()
    {
        Play play = new Play("stick");
        GameObject target = null;
        // `Until` stops on the first frame an enemy is nearer than 16.4, while it is still out of
        // reach, so the tap misses.
        Assert.True(play.Until(() => (target = Nearest(16.4f)) != null, 10));
        Assert.Contains("white trigger: b", play.Do(Tap(X(target) - X(Player)), "wait 0.02"));
        Assert.False(target.GetComponent<Enemy>().dead);
        Assert.Equal(0, stick.count);

        play = new Play("stick");
        Assert.True(play.Until(() => (target = Nearest(15.3f)) != null, 10));
        float side = X(target) - X(Player);
        play.Do(Tap(side), "wait 0.02");
        Assert.True(target.GetComponent<Enemy>().dead);
        Vector2 knocked = target.GetComponent<Rigidbody2D>().velocity;
        // A second tap leaves the dead enemy's velocity unchanged, because strikes pass over dead
        // enemies.
        play.Do(Tap(side), "wait 0.02");
        Assert.Equal(knocked, target.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void HighScoreIsStoredOnlyWhenHigher()
    {
        PlayerPrefs.SetInt("High", 5);
        Play play = new Play("stick");
        Assert.True(play.Until(() => playern.dead, 10));
        // A stored 5 beats a score of 0, so it is kept and shown.
        Assert.Contains("high score text: HighScore : 5", play.Do());

        PlayerPrefs.SetInt("High", 0);
        play = new Play("stick");
        Assert.True(play.Until(() => stick.count > 0, 10, strike: true));
        Assert.True(play.Until(() => playern.dead, 10));
        // Starting from 0, the score is shown and also saved as `High`.
        Assert.Contains("high score text: HighScore : " + stick.count, play.Do());
        Assert.Contains("High=" + stick.count, File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS")));
    }

    [Fact]
    public void InterstitialStaysHiddenInTheOtherGames()
    {
        Play play = new Play("stick");
        play.Do("wait 0.02");
        // With `internTurn` leaving 1 after dividing by 4, there is no ad even at 1.2 s, past the
        // 1.1 s bound found above.
        while (stick.internTurn % 4 != 1)
            play.Do("press Main Camera Reload", "wait 0.04");
        Assert.True(play.Until(() => playern.dead, 10));
        Assert.DoesNotContain("ad: interstitial shown", play.Do("wait 1.2"));
    }
}
