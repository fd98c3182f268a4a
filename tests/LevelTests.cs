/*
 * Tests crystals, keys and doors, power-up unlocks, and the level clock, end screen and pause in
 * Level 7 and Level 21. Local helpers build each object in code, giving it exactly the children
 * and components the asserts later index into, and return the component under test. State passes
 * between steps through PlayerPrefs keys. Calling Level() again starts a fresh scene while those
 * keys remain, which is how the once-only rules are checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Game
{
    /// <summary>
    /// Both prefabs are built on the first Crystal call of a test and reused by every later crystal
    /// in that test.
    /// </summary>
    GameObject textUi, score2D;

    GetCoins Crystal(float x, bool bonus = false, bool blockBomb = false)
    {
        if (textUi == null)
        {
            // Children 0 and 1 become the text's sprites. Range(2, 4) yields 2, 3, 4 and 5, so the
            // last four children become the four world icons.
            TextCollect text = Prefab<TextCollect>("Crystal", "Bonus", "World 1", "World 2", "World 3", "World 4");
            Add<Animator>(text.gameObject);
            text.speed = 10;
            text.sprites = new[] { text.transform.GetChild(0).gameObject, text.transform.GetChild(1).gameObject };
            text.crystals = Enumerable.Range(2, 4).Select(i => text.transform.GetChild(i).gameObject).ToArray();
            textUi = text.gameObject;
            TextScore2D floating = Prefab<TextScore2D>("Text");
            floating.txt = Add<TextMesh>(floating.transform.GetChild(0).gameObject);
            score2D = floating.gameObject;
        }
        GameObject crystal = Trigger(Make("Crystal", x));
        Add<SpriteRenderer>(crystal);
        GetCoins coins = Add<GetCoins>(crystal);
        (coins.obj, coins.textUi, coins.score2D, coins.bonus, coins.blockBomb) = (crystal, textUi, score2D, bonus, blockBomb);
        // One sprite per world. The Level 21 test expects index 1 to be chosen.
        coins.coinsSprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        return coins;
    }

    [Fact]
    public void Job9_CrystalsAndScore_ACrystalGivesScoreStaminaAndAFlyingTextABonusGivesFifty()
    {
        Level();
        GetCoins crystal = Crystal(0);
        Host.Frame();
        Assert.True(crystal == null);
        // One crystal adds 10 to both the total score and the level score, and brings stamina to
        // 5.
        Assert.Equal((10, 10, 5), (score.score, score.scoreLevel, player.GetComponent<PlayerEstamina>().estamina));
        Assert.Equal(1, PlayerPrefs.GetInt("AchievementsCrystallCollects"));
        // The flying text is the first child of the camera's second child. After half a second it
        // is 4 to 5 units from the TopLeft marker, and by 1.1 s it has been destroyed.
        Transform flying = cam.GetChild(1).GetChild(0);
        Run(0.5f);
        Assert.InRange(Vector2.Distance(flying.position, GameObject.FindGameObjectWithTag("TopLeft").transform.position), 4, 5);
        Run(0.6f);
        Assert.True(flying == null);

        Crystal(0, bonus: true);
        Host.Frame();
        // A bonus crystal adds 50, taking the total from 10 to 60. It shows "+50" in a floating
        // TextScore2D, raises the HUD bonus to 1 and leaves stamina at 5.
        Assert.Equal(60, score.score);
        Assert.Equal(5, player.GetComponent<PlayerEstamina>().estamina);
        TextScore2D floating = GameObject.Find("TextScore2D(Clone)").GetComponent<TextScore2D>();
        Assert.Equal("+50", floating.txt.text);
        Assert.Equal(1, GameObject.Find("TextCollect(Clone)").GetComponent<TextCollect>().bonus);
    }

    [Fact]
    public void CrystalsAndScore_TheWorldPicksTheSpriteAndIconAndTheLifetimeCountStopsAt1001()
    {
        PlayerPrefs.SetInt("AchievementsCrystallCollects", 1001);
        Level("Level 21");
        // The block crystal at x 20 is left uncollected, so its sprite can still be read. Level 21
        // picks sprite 1 and lights only the second world icon, and the count preset at 1001 does
        // not rise.
        GetCoins block = Crystal(20, blockBomb: true);
        Crystal(0);
        Run(0.1f);
        Assert.Same(block.coinsSprites[1], block.GetComponent<SpriteRenderer>().sprite);
        TextCollect text = cam.GetChild(1).GetChild(0).GetComponent<TextCollect>();
        Assert.Equal(new[] { false, true, false, false }, text.crystals.Select(c => c.activeSelf));
        Assert.Equal(1001, PlayerPrefs.GetInt("AchievementsCrystallCollects"));
    }

    [Fact]
    public void CrystalsAndScore_NineMaximumScoresGiveOnePowerStarOncePerLevel()
    {
        PlayerPrefs.SetInt("PlayerPowerStar", 1);
        Level();
        // A maxScoreComplet of 9 grants one star, raising 1 to 2, and sets Level 7StartPower.
        // Reopening the level and repeating the step leaves the star count at 2.
        score.maxScoreComplet = 9;
        Run(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerPowerStar"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level 7StartPower"));
        Level();
        score.maxScoreComplet = 9;
        Run(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerPowerStar"));
    }

    [Fact]
    public void Job10_KeysAndDoors_ThreeKeysBringTheDoorWhichMovesThePlayerAndTheCamera()
    {
        PlayerPrefs.SetInt("KeysCollectAchievements", 5);
        Level();
        Keys hud = Add<Keys>(Make("Keys"));
        // The keys and the door start hidden, so the assert can show that collecting turned each
        // of them on.
        hud.key = new[] { Make("Key 1"), Make("Key 2"), Make("Key 3") };
        hud.door = Trigger(Make("Door"));
        foreach (GameObject shown in hud.key.Append(hud.door)) shown.SetActive(false);
        Door door = Add<Door>(hud.door);
        door.DoorGo = Make("Exit", 20).transform;
        foreach (string id in new[] { "key1", "key2", "key3" })
        {
            GameObject key = Trigger(Make(id));
            Add<Animator>(key);
            Make("Glow", 0, 0, Make("Sprite", 0, 0, key.transform).transform);
            // keyT holds the key's id string, and key points back at the HUD that shows it.
            CollectKeys collect = Add<CollectKeys>(key);
            (collect.keyT, collect.key) = (id, hud);
        }
        Run(0.1f);
        Assert.True(hud.key.All(k => k.activeSelf) && hud.door.activeSelf);
        // Three keys raise the lifetime count from 5 to 8 and play sounds[4].
        Assert.Equal(8, PlayerPrefs.GetInt("KeysCollectAchievements"));
        Assert.True(player.sounds[4].isPlaying);

        Run(1);
        Assert.True(door.openDoor);
        // After one second the door reports open, but Up still leaves the hero at 0. After one
        // more second, Up carries the hero to the exit at x 20.
        Tap(KeyCode.UpArrow);
        Assert.Equal(0, player.transform.position.x);
        Run(1);
        Tap(KeyCode.UpArrow);
        Assert.Equal(20, player.transform.position.x);
        Assert.False(player.move);
        // While the hero moves, it is frozen and the camera speed is 200. Within 0.2 s the camera
        // reaches x 20, the hero can move again and the speed is back to 5.
        Assert.Equal(200, cam.GetComponent<CameraPlayer>().speed);
        Run(0.2f);
        Assert.Equal(20, cam.position.x);
        Assert.True(player.move);
        Assert.Equal(5, cam.GetComponent<CameraPlayer>().speed);
    }

    static ItemUnlockPowersUps Item(float x)
    {
        GameObject item = Trigger(Make("Item", x));
        Add<SpriteRenderer>(item);
        // idPowerGet names the shared item counter, and idItemGet names the flag for this one
        // item. Every item built here uses the same pair.
        ItemUnlockPowersUps take = Add<ItemUnlockPowersUps>(item);
        (take.idPowerGet, take.idItemGet, take.sf) = ("LeafItems", "LeafItem3", Add<AudioSource>(item));
        return take;
    }

    static UnlockPowerUps UnlockPoint(float x)
    {
        GameObject point = Trigger(Make("Unlock", x));
        Add<Animator>(point);
        for (int i = 0; i < 3; i++) Make("Child " + i, x, 0, point.transform);
        Add<AudioSource>(point.transform.GetChild(2).gameObject);
        // The AudioSource on child 2 plays on unlocking. unlockPower 2 is the value later found in
        // CheckPowerUps.
        UnlockPowerUps unlock = Add<UnlockPowerUps>(point);
        (unlock.idMission, unlock.idPowerGets, unlock.panelShow, unlock.unlockPower) = ("LeafMission", "LeafItems", "LeafPanel", 2);
        unlock.txtItem = Add<Text>(Make("Count"));
        return unlock;
    }

    [Fact]
    public void Job11_PowerUpUnlock_AnItemIsTakenAndCountedAndThreeGrantThePower()
    {
        PlayerPrefs.SetInt("LeafItems", 1);
        Level();
        ItemUnlockPowersUps take = Item(0);
        // Both items touch the hero, so in one frame the counter goes from 1 to 3 and the item
        // flag is set. The taken item's collider and sprite turn off and its sound plays. It is
        // destroyed within 2.1 s.
        Item(0);
        Host.Frame();
        Assert.Equal((3, 1), (PlayerPrefs.GetInt("LeafItems"), PlayerPrefs.GetInt("LeafItem3")));
        Assert.False(take.GetComponent<BoxCollider2D>().enabled || take.GetComponent<SpriteRenderer>().enabled);
        Assert.True(take.sf.isPlaying);
        Run(2.1f);
        Assert.True(take == null);

        Level();
        UnlockPowerUps unlock = UnlockPoint(5);
        Host.Frame();
        // A counter of 3 reads "3/3". Stepping onto the point then writes CheckPowerUps 2,
        // LeafPanel 1 and LeafMission 1.
        Assert.Equal("3/3", unlock.txtItem.text);
        player.transform.position = unlock.transform.position;
        Host.Frame();
        Assert.Equal((2, 1, 1), (PlayerPrefs.GetInt("CheckPowerUps"), PlayerPrefs.GetInt("LeafPanel"), PlayerPrefs.GetInt("LeafMission")));
        Assert.True(unlock.transform.GetChild(2).GetComponent<AudioSource>().isPlaying);
        Run(2.1f);
        Assert.True(unlock == null);
    }

    [Fact]
    public void PowerUpUnlock_ATakenItemIsGoneFewerThanThreeGrantNothingAndADoneMissionGoes()
    {
        // Because the item flag is already set, the item is removed before it can count. The
        // counter stays at "2/3" and no mission key is written.
        PlayerPrefs.SetInt("LeafItem3", 1);
        PlayerPrefs.SetInt("LeafItems", 2);
        Level();
        ItemUnlockPowersUps item = Item(5);
        UnlockPowerUps unlock = UnlockPoint(0);
        Run(0.1f);
        Assert.True(item == null);
        Assert.Equal("2/3", unlock.txtItem.text);
        Assert.False(PlayerPrefs.HasKey("LeafMission"));

        // With the mission already done, the unlock point is removed as soon as the level runs.
        PlayerPrefs.SetInt("LeafMission", 1);
        Level();
        unlock = UnlockPoint(5);
        Run(0.1f);
        Assert.True(unlock == null);
    }

    LevelComplete End(float x)
    {
        GameObject end = Trigger(Make("End", x));
        LevelComplete complete = Add<LevelComplete>(end);
        (complete.screenComplete, complete.screenPlayer, complete.score) = (Make("Complete"), Make("Playing"), score);
        // The complete screen starts hidden, so the assert can show that reaching the end turned
        // it on.
        complete.screenComplete.SetActive(false);
        complete.scoreTxt = Add<Text>(complete.screenComplete);
        return complete;
    }

    [Fact]
    public void Job12_LevelEndAndClock_TheClockRunsAndTheEndSavesTheLevelAndOpensItsSelector()
    {
        Level();
        LevelComplete end = End(30);
        Run(59.5f);
        Assert.Equal((0, 59), (clock.m, clock.s));
        // Quarter-second frames add up to whole seconds exactly; the text shows the last frame's time.
        Run(1, 0.25f);
        Assert.Equal((1, 0), (clock.m, clock.s));
        Host.Frame(0.25f);
        Assert.Equal("Time 1:0", clock.timeText.text);
        Crystal(0);
        // The clock totals 59.5 + 1 + 0.25 + 1.75 = 62.5 s when the hero reaches the end, so the
        // best time is saved as 1 minute and 2 seconds.
        Run(1.75f, 0.25f);
        player.transform.position = end.transform.position;
        Run(0.5f, 0.25f);
        // The single crystal's 10 becomes both the level's saved score and the player score, and
        // LevelComplet is set to 1.
        Assert.Equal((1, 10, 10), (PlayerPrefs.GetInt("Level 7LevelComplet"), PlayerPrefs.GetInt("ScorePlayer"), PlayerPrefs.GetInt("Level 7")));
        Assert.Equal((1f, 2f), (PlayerPrefs.GetFloat("Level 7BestTimeMinutes"), PlayerPrefs.GetFloat("Level 7BestTimeSegunds")));
        Assert.Equal("score 10", end.scoreTxt.text);
        Assert.True(end.screenComplete.activeSelf && !end.screenPlayer.activeSelf);
        Assert.False(player.move);
        Assert.False(cam.GetChild(3).GetChild(1).GetChild(0).gameObject.activeSelf);
        // A second later the text still reads 1:2, so the clock stopped at the end. One more
        // second opens the World 1 selector.
        Run(1);
        Assert.Equal("Time 1:2", clock.timeText.text);
        Run(1);
        Assert.Equal("World 1 - Level Selector", Scene);
    }

    [Fact]
    public void LevelEndAndClock_EscapeOrSpacePausesWithThePauseScreenAndResumes()
    {
        Level();
        Run(2, 0.25f);
        // Escape sets timeScale to 0 and puts the PuaseScreen-tagged object under the canvas. The
        // three seconds run while paused leave the clock at 2 s.
        Tap(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        GameObject pause = GameObject.FindGameObjectWithTag("PuaseScreen");
        Assert.Same(canvas.transform, pause.transform.parent);
        Run(3);
        Assert.Equal(2, clock.s);
        Tap(KeyCode.Escape);
        Assert.True(pause == null);
        Assert.Equal(1, Time.timeScale);
        Tap(KeyCode.Space);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LevelEndAndClock_OnlyABetterTimeIsSavedAndOtherWorldsOpenTheirSelector()
    {
        PlayerPrefs.SetFloat("Level 21BestTimeMinutes", 0);
        PlayerPrefs.SetFloat("Level 21BestTimeSegunds", 3);
        PlayerPrefs.SetInt("Level 21", 40);
        Level("Level 21");
        LevelComplete end = End(30);
        // About five seconds does not beat the saved 0:03, and a score of 0 is below the saved 40,
        // so both values stay. Level 21 then returns to the World 2 selector.
        Run(5);
        player.transform.position = end.transform.position;
        Run(2.1f);
        Assert.Equal((3f, 40), (PlayerPrefs.GetFloat("Level 21BestTimeSegunds"), PlayerPrefs.GetInt("Level 21")));
        Assert.Equal("World 2 - Level Selector", Scene);

        // A saved best of 1 minute is beaten by 0:05, so minutes and seconds are both overwritten.
        PlayerPrefs.SetFloat("Level 7BestTimeMinutes", 1);
        Level();
        end = End(30);
        Run(5, 0.25f);
        player.transform.position = end.transform.position;
        Run(0.1f);
        Assert.Equal((0f, 5f), (PlayerPrefs.GetFloat("Level 7BestTimeMinutes"), PlayerPrefs.GetFloat("Level 7BestTimeSegunds")));
    }

    [Fact]
    public void LevelEndAndClock_TheClockScoreAndCompleteScreenInFrenchAndPortugueseAndNegativeTimeKills()
    {
        // Language 1 gives French and 2 gives Portuguese. After 1.1 s the clock reads 0:1 in each
        // language.
        foreach (var (language, time, line, complete) in new[] { (1, "Temps 0:1", "Score 0", "Les scores 0"), (2, "Tempo 0:1", "Pontos 0", "Pontos 0") })
        {
            PlayerPrefs.SetInt("Language", language);
            Level();
            LevelComplete end = End(30);
            Run(1.1f);
            Assert.Equal((time, line), (clock.timeText.text, score.scoreText.text));
            player.transform.position = end.transform.position;
            Host.Frame();
            Assert.Equal(complete, end.scoreTxt.text);
        }

        Level();
        // A negative minute count shows 0:00 in red and kills the hero.
        clock.m = -1;
        Host.Frame();
        Assert.Equal(("Time 0:00", Color.red), (clock.timeText.text, clock.timeText.color));
        Assert.False(player.live);
    }

    [Fact]
    public void LevelEndAndClock_TheFinalTriggerLoadsItsScene()
    {
        Level();
        // Contact with the trigger loads the scene named in load.
        Add<FinalGame>(Trigger(Make("Final"))).load = "Final";
        Host.Frame();
        Assert.Equal("Final", Scene);
    }
}
