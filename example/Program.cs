// The host's part that Unity plays: it builds the objects that a world-1 level's scene would hold,
// fields set as the inspector would, holds Right and runs frames until the level is left.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    const string Level = "World 1 - Level 1";

    static GameObject Make(string name, Transform parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        return made;
    }

    static T Add<T>(GameObject target) where T : Component, new() => target.AddComponent<T>();

    static void Main()
    {
        // The build's scenes: the menu, the story's six parts, then world 1 (levels from index 7).
        Host.BuildScenes("Menu", "Part 1", "Part 2", "Part 3", "Part 4", "Part 5", "Part 6", Level, "World 1 - Level Selector");
        Host.Open(Level);

        var canvas = Make("Canvas");
        Text clockText = Add<Text>(Make("Clock", canvas.transform));
        Text scoreText = Add<Text>(Make("Score", canvas.transform));
        GameObject screenPlayer = Make("Screen Player", canvas.transform);
        GameObject screenComplete = Make("Screen Complete", canvas.transform);
        screenComplete.SetActive(false);
        Text completeText = Add<Text>(Make("Complete Score", screenComplete.transform));

        var scripts = new GameObject("Scripts") { tag = "Scripts" };
        Add<SelectLanguage>(scripts);
        Add<TimeGameplay>(Make("Time", scripts.transform)).timeText = clockText;
        Score score = Add<Score>(Make("Score", scripts.transform));
        score.scoreText = scoreText;

        var hero = new GameObject("Player") { tag = "Player" };
        Add<Rigidbody2D>(hero);
        Add<CapsuleCollider2D>(hero).size = new Vector2(0.5f, 1);
        PlayerEstamina stamina = Add<PlayerEstamina>(hero);
        Player player = Add<Player>(hero);
        GameObject dino = Make("Dino", hero.transform);
        Add<SpriteRenderer>(dino);
        Add<Animator>(dino);
        player.dino = dino.transform;
        GameObject sounds = Make("Sounds", hero.transform);
        player.sounds = new AudioSource[8];
        for (int i = 0; i < player.sounds.Length; i++) player.sounds[i] = Add<AudioSource>(sounds);
        PlayerSounds footsteps = Add<PlayerSounds>(Make("Footsteps", hero.transform));
        footsteps.player = player;
        footsteps.sounds = new[] { Add<AudioSource>(footsteps.gameObject) };
        Make("Power", hero.transform);
        Add<AudioSource>(Make("Star Music", hero.transform));

        var cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
        cameraObject.transform.position = new Vector3(0, 1, -10);
        Add<Camera>(cameraObject);
        Add<CameraPlayer>(cameraObject);
        Make("Background", cameraObject.transform);
        Make("Crystal UI", cameraObject.transform);
        Make("Top Left", cameraObject.transform).tag = "TopLeft";
        Transform music = Make("Music", cameraObject.transform).transform;
        Make("Ambience", music);
        Add<AudioSource>(Make("Theme", Make("Level", music).transform));

        var ground = new GameObject("Ground") { layer = LayerMask.NameToLayer("Ground") };
        ground.transform.position = new Vector3(20, -1, 0);
        Add<BoxCollider2D>(ground).size = new Vector2(60, 1);

        // The crystal text that flies to the top left: the prefab that GetCoins instantiates.
        GameObject textPrefab = Host.Prefab(Make("Text Collect"));
        TextCollect flyer = Add<TextCollect>(textPrefab);
        Add<Animator>(textPrefab);
        flyer.speed = 10;
        flyer.sprites = new[] { Make("Crystal", textPrefab.transform), Make("Bonus", textPrefab.transform) };
        flyer.crystals = new GameObject[4];
        for (int i = 0; i < 4; i++) flyer.crystals[i] = Make("World " + (i + 1), textPrefab.transform);

        for (int x = 2; x <= 6; x += 2)
        {
            GameObject crystal = Make("Crystal");
            crystal.transform.position = new Vector3(x, 0, 0);
            Add<SpriteRenderer>(crystal);
            BoxCollider2D trigger = Add<BoxCollider2D>(crystal);
            trigger.isTrigger = true;
            GetCoins coins = Add<GetCoins>(crystal);
            coins.obj = crystal;
            coins.textUi = textPrefab;
        }

        GameObject end = Make("End");
        end.transform.position = new Vector3(10, 0, 0);
        Add<BoxCollider2D>(end).isTrigger = true;
        LevelComplete complete = Add<LevelComplete>(end);
        complete.screenComplete = screenComplete;
        complete.screenPlayer = screenPlayer;
        complete.scoreTxt = completeText;
        complete.score = score;

        Console.WriteLine("Opened " + SceneManager.GetActiveScene().name + " (build index " + SceneManager.GetActiveScene().buildIndex + "); holding Right.");
        Host.Hold(KeyCode.RightArrow);
        int shownScore = -1, frames = 0;
        string shownClock = "";
        bool shownComplete = false;
        while (SceneManager.GetActiveScene().name == Level && frames++ < 60 * 60)
        {
            Host.Frame();
            if (SceneManager.GetActiveScene().name != Level) break;
            if (score.score != shownScore)
            {
                shownScore = score.score;
                Console.WriteLine($"Score {score.score}, stamina {stamina.estamina}, crystals counted {PlayerPrefs.GetInt("AchievementsCrystallCollects")}, player at x {hero.transform.position.x:0.00}");
            }
            if (clockText.text != shownClock)
            {
                shownClock = clockText.text;
                Console.WriteLine(shownClock);
            }
            if (screenComplete.activeSelf && !shownComplete)
            {
                shownComplete = true;
                Console.WriteLine("Level complete: " + completeText.text);
            }
        }
        Host.Release(KeyCode.RightArrow);

        Console.WriteLine($"Saved: {Level}LevelComplet = {PlayerPrefs.GetInt(Level + "LevelComplet")}, ScorePlayer = {PlayerPrefs.GetInt("ScorePlayer")}, " +
            $"level score = {PlayerPrefs.GetInt(Level)}, best time = {PlayerPrefs.GetFloat(Level + "BestTimeMinutes")}:{PlayerPrefs.GetFloat(Level + "BestTimeSegunds")}");
        Console.WriteLine("Opened " + SceneManager.GetActiveScene().name);
    }
}
