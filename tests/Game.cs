// What the tests share: the build's scenes, and the objects that a level's scene holds, built as
// the example builds them, with their fields set as the inspector would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
    // Index 0 the menu, 1 to 6 the story, 7 to 59 the levels of worlds 1 to 4, then the selectors.
    static readonly string[] Build = new[] { "Menu" }
        .Concat(Enumerable.Range(1, 6).Select(i => "Part " + i))
        .Concat(Enumerable.Range(7, 53).Select(i => "Level " + i))
        .Concat(Enumerable.Range(1, 4).Select(i => "World " + i + " - Level Selector"))
        .Concat(new[] { "Menu Demo", "Demo World 1", "Demo World 2", "Demo World 4", "Final" }).ToArray();

    protected Player player;
    protected Score score;
    protected TimeGameplay clock;
    protected Transform cam;
    protected GameObject canvas;

    protected Game()
    {
        Host.Reset();
        Host.BuildScenes(Build);
    }

    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    protected static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    protected static T Add<T>(GameObject target) where T : Component, new() => target.AddComponent<T>();

    protected static GameObject Trigger(GameObject target, float width = 1, float height = 1)
    {
        BoxCollider2D box = Add<BoxCollider2D>(target);
        box.size = new Vector2(width, height);
        box.isTrigger = true;
        return target;
    }

    protected static void Run(float seconds, float step = 1 / 60f)
    {
        for (int i = 0; i < Math.Round(seconds / step); i++) Host.Frame(step);
    }

    protected static void Tap(KeyCode key)
    {
        Host.Tap(key);
        Host.Frame();
    }

    // The hero, with its dino, sounds and star music at child 4, standing on ground.
    protected Player Hero(float x = 0, float y = 0)
    {
        GameObject hero = Make("Player", x, y);
        hero.tag = "Player";
        Add<Rigidbody2D>(hero);
        Add<CapsuleCollider2D>(hero).size = new Vector2(0.5f, 1);
        Add<PlayerEstamina>(hero);
        player = Add<Player>(hero);
        player.jump = 5;
        GameObject dino = Make("Dino", x, y, hero.transform);
        Add<SpriteRenderer>(dino);
        Add<Animator>(dino);
        player.dino = dino.transform;
        player.sounds = Enumerable.Range(0, 8).Select(i => Add<AudioSource>(hero)).ToArray();
        for (int i = 1; i <= 3; i++) Make("Child " + i, x, y, hero.transform);
        Add<AudioSource>(Make("Star Music", x, y, hero.transform));
        Ground(x, y - 1, 100);
        return player;
    }

    protected static GameObject Ground(float x, float y, float width = 1, float height = 1)
    {
        GameObject ground = Make("Ground", x, y);
        ground.layer = LayerMask.NameToLayer("Ground");
        Add<BoxCollider2D>(ground).size = new Vector2(width, height);
        return ground;
    }

    // A level's scene: the Canvas, the Scripts object (TimeGameplay child 0, Score child 1), the
    // hero and the main camera with the children that GetCoins, TextCollect and LevelComplete use.
    protected void Level(string scene = "Level 7")
    {
        Host.Open(scene);
        canvas = Make("Canvas");
        GameObject scripts = Make("Scripts");
        scripts.tag = "Scripts";
        Add<SelectLanguage>(scripts);
        clock = Add<TimeGameplay>(Make("Time", 0, 0, scripts.transform));
        clock.timeText = Add<Text>(Make("Clock", 0, 0, canvas.transform));
        score = Add<Score>(Make("Score", 0, 0, scripts.transform));
        score.scoreText = Add<Text>(Make("Score Text", 0, 0, canvas.transform));
        Hero();
        cam = Make("Main Camera", 0, 1).transform;
        cam.tag = "MainCamera";
        Add<Camera>(cam.gameObject);
        Add<CameraPlayer>(cam.gameObject);
        Make("Background", 0, 1, cam);
        Make("Crystal UI", 0, 1, cam);
        Make("Top Left", -8, 5, cam).tag = "TopLeft";
        Transform music = Make("Music", 0, 1, cam).transform;
        Make("Ambience", 0, 1, music);
        Add<AudioSource>(Make("Theme", 0, 1, Make("Level", 0, 1, music).transform));
    }

    // A prefab asset of the given script, with the children that it names.
    protected static T Prefab<T>(params string[] children) where T : Component, new()
    {
        GameObject prefab = Make(typeof(T).Name);
        foreach (string child in children) Make(child, 0, 0, prefab.transform);
        Host.Prefab(prefab);
        return Add<T>(prefab);
    }
}
