/*
 * Tests the world selector scenes: level entrances that lock and unlock, walking between map
 * targets, saving and restoring the hero's map position, the world map panel and the best-time
 * clocks. Progress is set through PlayerPrefs before a scene is built. Selector provides the
 * tagged Scripts object, the score and the boss crystal check that entrances and map details read.
 * Each assert reads back text, active state, colour, position or the loaded Scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : Game
{
    /// <summary>
    /// Set by Selector and handed to every entrance and to the map details, so all of them read the
    /// same boss crystal check.
    /// </summary>
    CheckCrystalCollect crystals;

    // A selector: its Scripts object holds Score as child 0, the boss crystals are checked, and the
    // hero stands to the left of the entrances.
    void Selector(string scene)
    {
        Host.Open(scene);
        GameObject scripts = Make("Scripts");
        scripts.tag = "Scripts";
        Add<SelectLanguage>(scripts);
        score = Add<Score>(Make("Score", 0, 0, scripts.transform));
        score.scoreText = Add<Text>(Make("Score Text"));
        crystals = Add<CheckCrystalCollect>(Make("Crystals"));
        crystals.sprites = new[] { Make("Green"), Make("Red"), Make("Yellow") };
        Hero(-5);
    }

    LevelPlay Entrance(float x, string level, int scoreMax, LevelPlay previous)
    {
        GameObject door = Trigger(Make("Entrance", x));
        for (int i = 0; i < 5; i++) Make("Child " + i, x, 0, door.transform);
        LevelPlay entrance = Add<LevelPlay>(door);
        entrance.text = Add<TextMesh>(door.transform.GetChild(0).gameObject);
        entrance.btn = door.transform.GetChild(1).gameObject;
        Add<TextMesh>(door.transform.GetChild(2).gameObject);
        // Child 4's sprite starts fully transparent, so a later alpha of 1 shows that the
        // max-score mark was switched on.
        Add<SpriteRenderer>(door.transform.GetChild(4).gameObject).color = new Color(1, 1, 1, 0);
        entrance.levelLoad = level;
        entrance.idLevelScore = level;
        entrance.scoreMax = scoreMax;
        // The first entrance of a world has no previous level that could hold it back.
        entrance.firstLevel = previous == null;
        entrance.lastPlayed = previous;
        entrance.screenLoad = Make("Load Screen");
        entrance.screenLoad.SetActive(false);
        entrance.checkCrystal = crystals;
        return entrance;
    }

    void StepOn(LevelPlay entrance)
    {
        player.transform.position = entrance.transform.position;
        Host.Frame();
    }

    [Fact]
    public void Job4_LevelEntrances_BlockedUntilThePreviousIsCompleteThenEOpensTheLevel()
    {
        Selector("World 1 - Level Selector");
        LevelPlay first = Entrance(0, "Level 7", 100, null), second = Entrance(3, "Level 8", 0, first);
        Run(0.05f);
        Assert.Equal("Best Score: \n0/100", first.text.text);
        StepOn(second);
        // With Level 7 not complete, the second entrance reads blocked and E leaves the selector
        // open.
        Assert.Equal("blocked", second.btnText.text);
        Tap(KeyCode.E);
        Assert.Equal("World 1 - Level Selector", Scene);

        // Completing Level 7 at its full 100 unlocks the second entrance, lights the first
        // entrance's mark and counts one level at maximum in maxScoreComplet.
        PlayerPrefs.SetInt("Level 7LevelComplet", 1);
        PlayerPrefs.SetInt("Level 7", 100);
        Selector("World 1 - Level Selector");
        first = Entrance(0, "Level 7", 100, null);
        second = Entrance(3, "Level 8", 0, first);
        Run(0.5f);
        Assert.Equal("Best Score: \n100/100", first.text.text);
        Assert.Equal(1, first.scoreMaxSprite.color.a);
        Assert.Equal(1, score.maxScoreComplet);
        StepOn(second);
        Assert.Equal("[E] Play", second.btnText.text);
        // E shows the load screen and opens Level 8.
        Tap(KeyCode.E);
        Assert.True(second.screenLoad.activeSelf);
        Assert.Equal("Level 8", Scene);
    }

    [Fact]
    public void LevelEntrances_OutsideWorld1TheWorldsBossCrystalUnlocksThem()
    {
        Selector("World 2 - Level Selector");
        LevelPlay first = Entrance(0, "Level 21", 100, null);
        StepOn(first);
        // Outside World 1, the first entrance names the boss crystal it needs, Green here, until
        // GreenCrystalBoss is set.
        Assert.Equal("Green : Crystal", first.text.text);
        Tap(KeyCode.E);
        Assert.Equal("World 2 - Level Selector", Scene);

        PlayerPrefs.SetInt("GreenCrystalBoss", 1);
        Selector("World 2 - Level Selector");
        first = Entrance(0, "Level 21", 100, null);
        StepOn(first);
        Host.Frame();
        Assert.Equal("Best Score: \n0/100", first.text.text);
        Tap(KeyCode.E);
        Assert.Equal("Level 21", Scene);
    }

    [Fact]
    public void LevelEntrances_ScoreAndButtonLinesInFrenchAndPortuguese()
    {
        foreach (var (language, best, blocked, play) in new[] {
            (1, "meilleur score: \n0/100", "bloqué", "[E] Joue"), (2, "melhor pontuação: \n0/100", "bloqueado", "[E] Jogar") })
        {
            PlayerPrefs.SetInt("Language", language);
            Selector("World 1 - Level Selector");
            LevelPlay first = Entrance(0, "Level 7", 100, null), second = Entrance(3, "Level 8", 0, first);
            StepOn(first);
            Host.Frame();
            Assert.Equal((best, play), (first.text.text, first.btnText.text));
            StepOn(second);
            Assert.Equal(blocked, second.btnText.text);
        }
    }

    SavePositionInLevelChoose SavePosition(string scene)
    {
        Host.Open(scene);
        Make("Main Camera", 0, 1).tag = "MainCamera";
        SavePositionInLevelChoose save = Add<SavePositionInLevelChoose>(Make("Save"));
        save.player = Hero().transform;
        Host.Frame();
        return save;
    }

    [Fact]
    public void Job5_WalkingTheMap_ArrowsMoveBetweenTargetsAndTheSavedPositionIsRestored()
    {
        Host.Open("World 1 - Level Selector");
        Transform camera = Make("Main Camera", 0, 1).transform;
        SelectLevelControl control = Add<SelectLevelControl>(Make("Control"));
        control.cam = camera;
        control.player = Hero().transform;
        control.speed = 5;
        control.yPlayerPos = 1;
        control.target = new Transform[10];
        // Ten targets, 4 units apart at y 1. Left at target 0 keeps the index at 0.
        for (int i = 0; i < 10; i++) control.target[i] = Make("Target " + i, 4 * i, 1).transform;
        Tap(KeyCode.LeftArrow);
        Assert.Equal(0, control.currentTarget);
        Tap(KeyCode.RightArrow);
        Run(2);
        Assert.Equal(1, control.currentTarget);
        // Right moves to target 1, and within two seconds the hero stands at (4, 0, 0).
        Assert.Equal(new Vector3(4, 0, 0), player.transform.position);
        // The third argument is a count of decimal places, so the camera x only has to round to
        // 4.0 at one place.
        Assert.Equal(4, camera.position.x, 1);

        // The key is the fixed prefix followed by the scene name. Opening World 2 moves both hero
        // and camera to x 6 and stores the scene as LastLevelPlayed.
        PlayerPrefs.SetFloat("xPositionPlayerWorld 2 - Level Selector", 6);
        SavePosition("World 2 - Level Selector");
        Assert.Equal(6, player.transform.position.x);
        Assert.Equal(6, GameObject.FindGameObjectWithTag("MainCamera").transform.position.x);
        Assert.Equal("World 2 - Level Selector", PlayerPrefs.GetString("LastLevelPlayed"));
    }

    [Fact]
    public void WalkingTheMap_EOnTheGroundAndTheSaveTriggerSaveThePositionAndALevelTriggerLoads()
    {
        SavePositionInLevelChoose save = SavePosition("World 1 - Level Selector");
        Host.Hold(KeyCode.RightArrow);
        Run(0.5f);
        Host.Release(KeyCode.RightArrow);
        // E on the ground saves the walked x, which must be above 1, under the World 1 key.
        Tap(KeyCode.E);
        float walked = player.transform.position.x;
        Assert.True(walked > 1);
        Assert.Equal(walked, PlayerPrefs.GetFloat("xPositionPlayerWorld 1 - Level Selector"));

        // Wiping every key shows that the save spot trigger writes the position again on its own.
        PlayerPrefs.DeleteAll();
        ChangeLevelColl saver = Add<ChangeLevelColl>(Trigger(Make("Save Spot", walked)));
        saver.savePos = true;
        saver.save = save;
        Host.Frame();
        Assert.Equal(walked, PlayerPrefs.GetFloat("xPositionPlayerWorld 1 - Level Selector"));

        // A trigger with levelLoad set and no save loads that level on contact.
        Add<ChangeLevelColl>(Trigger(Make("Gate", walked + 3))).levelLoad = "Level 8";
        player.transform.position = new Vector3(walked + 3, 0, 0);
        Host.Frame();
        Assert.Equal("Level 8", Scene);
    }

    [Fact]
    public void Job6_WorldMapPanel_EscapeTogglesTheMapAndTheBossCrystalsShow()
    {
        // The green and yellow bosses are beaten and red is not, so both the crystals and the
        // details show on, off, on.
        PlayerPrefs.SetInt("GreenCrystalBoss", 1);
        PlayerPrefs.SetInt("YellowCrystalBoss", 1);
        Selector("World 1 - Level Selector");
        WordSelectUI map = Add<WordSelectUI>(Make("Map"));
        map.mapUI = Make("Map UI");
        MapDetails details = Add<MapDetails>(Make("Details"));
        details.checkCrystals = crystals;
        details.sprites = new[] { Add<Image>(Make("Green")), Add<Image>(Make("Red")), Add<Image>(Make("Yellow")) };
        details.colorOn = Color.white;
        details.colorOff = Color.red;

        // Escape shows the map and stops the hero. A second Escape hides the map and lets the hero
        // move again.
        Tap(KeyCode.Escape);
        Assert.True(map.mapUI.activeSelf);
        Assert.False(player.move);
        Tap(KeyCode.Escape);
        Assert.False(map.mapUI.activeSelf);
        Assert.True(player.move);
        Assert.Equal(new[] { true, false, true }, crystals.sprites.Select(s => s.activeSelf));
        Assert.Equal(new[] { Color.white, Color.red, Color.white }, details.sprites.Select(s => s.color));

        // LoadLevel takes effect on the next frame.
        map.LoadLevel("World 2 - Level Selector");
        Host.Frame();
        Assert.Equal("World 2 - Level Selector", Scene);
    }

    BestTime Clock(float minutes, float seconds)
    {
        PlayerPrefs.SetFloat("Level 7BestTimeMinutes", minutes);
        PlayerPrefs.SetFloat("Level 7BestTimeSegunds", seconds);
        GameObject entrance = Make("Entrance");
        for (int i = 0; i < 4; i++) Make("Child " + i, 0, 0, entrance.transform);
        Add<SpriteRenderer>(entrance.transform.GetChild(3).gameObject).color = new Color(1, 1, 1, 0);
        BestTime best = Add<BestTime>(entrance);
        // Gold is 1:30 or better and silver 2:50 or better.
        best.levelNameLoad = "Level 7";
        (best.goldM, best.goldS, best.silverM, best.silverS) = (1, 30, 2, 50);
        best.spritesClock = new[] { new Sprite(), new Sprite(), new Sprite() };
        // The frame runs while this clock's times are stored, before the next call overwrites
        // them.
        Host.Frame();
        return best;
    }

    static SpriteRenderer Shown(BestTime best) => best.transform.GetChild(3).GetComponent<SpriteRenderer>();

    [Fact]
    public void Job7_BestTimeClock_AGoldTimeShowsTheGoldClockThenTheComponentSwitchesOff()
    {
        // 0:45 beats gold, so sprite 0 is shown at alpha 1. After 1.1 s the component has switched
        // itself off.
        BestTime best = Clock(0, 45);
        Assert.Same(best.spritesClock[0], Shown(best).sprite);
        Assert.Equal(1, Shown(best).color.a);
        Run(1.1f);
        Assert.False(best.enabled);
    }

    [Fact]
    public void BestTimeClock_SilverSlowAndNoSavedTime()
    {
        // 2:10 is over gold but under silver, giving sprite 1. 3:10 is over silver, giving sprite
        // 2. 0:00 counts as no saved time, so there is no sprite and it stays transparent.
        BestTime silver = Clock(2, 10), slow = Clock(3, 10), none = Clock(0, 0);
        Assert.Same(silver.spritesClock[1], Shown(silver).sprite);
        Assert.Same(slow.spritesClock[2], Shown(slow).sprite);
        Assert.Null(Shown(none).sprite);
        Assert.Equal(0, Shown(none).color.a);
    }
}
