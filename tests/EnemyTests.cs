/*
 * Checks enemies and bosses in scenes opened from the build list. It covers a dino that walks,
 * turns at a wall and dies to a power hit, the dino against a plain and a star-powered hero, a
 * wave that starts after a delay, the bosses of worlds 3 and 4, and a rock-paper-scissors battle.
 * Dino builds one enemy with its score-text prefab. Round plays one battle round and keeps the
 * battle in a field for the asserts that follow; Run steps 1/60 s frames unless given a step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : Game
{
    /// <summary>
    /// The dino is tagged Enemy, with a trigger capsule at the body and a second, solid one 3 units
    /// up. The prefab's child named Text gets the TextMesh that the kill test reads through the
    /// clone named TextScore2D(Clone).
    /// </summary>
    EvilDinos Dino(float x)
    {
        GameObject body = Make("Dino", x);
        body.tag = "Enemy";
        Add<SpriteRenderer>(body);
        Add<Animator>(body);
        Add<Rigidbody2D>(body);
        Add<CapsuleCollider2D>(body).isTrigger = true;
        Add<CapsuleCollider2D>(body).offset = new Vector2(0, 3);
        EvilDinos dino = Add<EvilDinos>(body);
        dino.speed = 2;
        TextScore2D text = Prefab<TextScore2D>("Text");
        text.txt = Add<TextMesh>(text.transform.GetChild(0).gameObject);
        dino.txtScore2D = text.gameObject;
        return dino;
    }

    [Fact]
    public void Job14_Enemies_ADinoWalksTurnsAndAPowerHitKillsItForAHundred()
    {
        Level();
        EvilDinos dino = Dino(5);
        // The wall box and the dino's capsule are both 1 wide, so they overlap once the dino is
        // past x 6. The asserts expect it to have turned by 0.6 s and to be back between x 4 and 6
        // half a second later.
        Trigger(Make("Wall", 7));
        Run(0.6f);
        Assert.Equal(-2, dino.speed);
        Assert.True(dino.GetComponent<SpriteRenderer>().flipX);
        Run(0.5f);
        Assert.InRange(dino.transform.position.x, 4, 6);

        // A PlayerPower trigger on the dino kills it in one frame: 100 points, a +100 text, sound
        // 7 playing and both capsules off. 0.6 s later the script itself is disabled.
        Trigger(Make("Power", dino.transform.position.x)).tag = "PlayerPower";
        Host.Frame();
        Assert.False(dino.live);
        Assert.Equal(100, score.score);
        Assert.Equal("+100", GameObject.Find("TextScore2D(Clone)").GetComponent<TextScore2D>().txt.text);
        Assert.True(player.sounds[7].isPlaying);
        Assert.DoesNotContain(dino.GetComponents<CapsuleCollider2D>(), c => c.enabled);
        Run(0.6f);
        Assert.False(dino.enabled);
    }

    [Fact]
    public void Enemies_ADinoKillsAPlainPlayerAndAStarPoweredOneKillsIt()
    {
        Level();
        // The hero's capsule is 0.5 wide and the dino's is 1, so at x 0 and 0.5 they overlap,
        // since 0.5 is under the reach of 0.75. Speed 0 keeps the dino in place.
        Dino(0.5f).speed = 0;
        Host.Frame();
        Assert.False(player.live);

        // Level runs again to give a fresh hero, this time with star power.
        Level();
        player.starPower = true;
        EvilDinos dino = Dino(0.5f);
        Host.Frame();
        Assert.True(player.live);
        Assert.False(dino.live);
    }

    [Fact]
    public void Enemies_TheWaveComesFiveSecondsAfterItIsTouchedAndChasesFromBehind()
    {
        Level();
        GameObject body = Trigger(Make("Wave"));
        Add<SpriteRenderer>(body);
        WaveBig wave = Add<WaveBig>(body);
        wave.maxX = 20;
        // The wave box sits on the hero at x 0, so it is touched at once. It is still off at 4.9
        // s, and by 5.1 s it is on, visible and behind the hero near x -10. Its speed then eases
        // from 3 to 2.5 a second later.
        Run(4.9f);
        Assert.False(wave.on);
        Run(0.2f);
        Assert.True(wave.on && wave.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("Enemy", wave.tag);
        Assert.InRange(wave.transform.position.x, -10, -9.5f);
        Assert.Equal(3, wave.speed);
        Run(1);
        Assert.Equal(2.5f, wave.speed);
        // Past maxX 20 the wave no longer moves.
        wave.transform.position = new Vector3(21, 0, 0);
        Run(1);
        Assert.Equal(21, wave.transform.position.x);
    }

    [Fact]
    public void Job19_BossOfWorld3_OnePotionEachWaitOnTheBossSideThenTheWinOpensWorld4()
    {
        Host.Open("Level 40");
        Boss3 boss = Add<Boss3>(Make("Boss"));
        boss.life = 10;
        Boss3WizardLight wizard = Add<Boss3WizardLight>(Make("Wizard", 0, 5));
        wizard.boss = boss;
        wizard.potion = Host.Prefab(Make("Potion"));
        wizard.cristals = Host.Prefab(Make("Crystal"));
        wizard.spawnPotion = new[] { Make("Left", -5), Make("Right", 5) };
        wizard.winPoints = new[] { Make("Win Left", -3, 5), Make("Win Right", 3, 5) };
        wizard.sounds = new[] { Add<AudioSource>(wizard.gameObject), Add<AudioSource>(wizard.gameObject), Add<AudioSource>(wizard.gameObject) };
        // There is no potion at 2.9 s and one by 6.4 s at the Right spawn, x 5, while the wizard
        // stays at (0, 5). Once that potion is destroyed, the boss goes left and the next potion
        // comes at x -5.
        Run(2.9f);
        Assert.Null(GameObject.Find("Potion(Clone)"));
        Run(3.5f);
        GameObject first = GameObject.Find("Potion(Clone)");
        Assert.Equal(5, first.transform.position.x);
        Assert.Equal(new Vector3(0, 5, 0), wizard.transform.position);
        Object.Destroy(first);
        Run(4);
        Assert.True(boss.left);
        Assert.Equal(-5, GameObject.Find("Potion(Clone)").transform.position.x);

        // Within 3 s of life 0, the win saves YellowCrystalBoss as 1 and drops a crystal. The
        // scene is still Level 40 at 29 s and is the world 4 selector by 34 s.
        boss.life = 0;
        Run(3);
        Assert.Equal(1, PlayerPrefs.GetInt("YellowCrystalBoss"));
        Assert.NotNull(GameObject.Find("Crystal(Clone)"));
        Run(26);
        Assert.Equal("Level 40", Scene);
        Run(5);
        Assert.Equal("World 4 - Level Selector", Scene);
    }

    [Fact]
    public void Job20_BossOfWorld4_TrunksOnTwoTimersAPatrollingHelperAndTheWinAtLifeZero()
    {
        Host.Open("Level 50");
        GameObject body = Make("Boss");
        Add<Animator>(body);
        Boss4 boss = Add<Boss4>(body);
        boss.life = 3;
        TrunkBoss trunk = Prefab<TrunkBoss>("Log", "Sound");
        Add<AudioSource>(trunk.transform.GetChild(1).gameObject);
        trunk.speed = 3;
        boss.trunk = trunk.gameObject;
        boss.spawn = Enumerable.Range(0, 4).Select(i => Make("Spawn " + i, 10 * i).transform).ToArray();
        boss.lifeSlider = Add<Slider>(Make("Life"));
        (boss.winPanel, boss.crystalsWin, boss.musicBattle, boss.musicWin) = (Make("Win"), Make("Crystals"), Make("Battle Music"), Make("Win Music"));
        boss.winPanel.SetActive(false);
        WizardGood wizard = Add<WizardGood>(Make("Wizard"));
        (wizard.boss, wizard.speed, wizard.potion) = (boss, 2, Host.Prefab(Make("Potion")));
        wizard.moveTo = Enumerable.Range(0, 4).Select(i => Make("Point " + i, 2 * i).transform).ToArray();
        wizard.sf = new[] { Add<AudioSource>(wizard.gameObject) };
        Host.Frame();
        // Under the boss body the child count goes 4, 6, 10 over these waits, and child 0 is at x
        // 6 to 6.3 after 2.05 s with trunk speed 3. The slider starts at life 3, the wizard stays
        // within its points at x 0 to 6, and a potion is out by 15 s.
        Assert.Equal(4, body.transform.childCount);
        Assert.Equal(3, boss.lifeSlider.value);
        Run(2.05f);
        Assert.Equal(6, body.transform.childCount);
        Assert.InRange(body.transform.GetChild(0).position.x, 6, 6.3f);
        Run(2);
        Assert.Equal(10, body.transform.childCount);
        Assert.InRange(wizard.transform.position.x, 2, 6);
        Run(11);
        Assert.NotNull(GameObject.Find("Potion(Clone)"));

        // One frame after life reaches 0, the win panel, crystals and win music are on and the
        // battle music is off.
        boss.life = 0;
        Host.Frame();
        Assert.True(boss.winPanel.activeSelf && boss.crystalsWin.activeSelf && boss.musicWin.activeSelf);
        Assert.False(boss.musicBattle.activeSelf);
    }

    Battle_RockPaperScissors battle;

    // A round: the countdown, the player's choice when the window opens, the enemy's answer, then
    // a change with the arrows under one second; returns the result.
    (string, int) Round(int chosen, params KeyCode[] change)
    {
        Host.Open("Level 10");
        battle = Add<Battle_RockPaperScissors>(Make("Battle"));
        (battle.playerSelect, battle.enemySelect) = (Add<Animator>(Make("Player")), Add<Animator>(Make("Enemy")));
        (battle.sTime, battle.sPoints) = (Add<Slider>(Make("Time")), Add<Slider>(Make("Points")));
        (battle.statusText, battle.turnText, battle.startTimeTxt) = (Add<Text>(Make("Status")), Add<Text>(Make("Turn")), Add<Text>(Make("Count")));
        GameObject good = Make("Good"), evil = Make("Evil");
        Add<AudioSource>(good);
        Add<AudioSource>(evil);
        (battle.fxGood, battle.fxEvil) = (new[] { Add<ParticleSystem>(good) }, new[] { Add<ParticleSystem>(evil) });
        battle.sound = Enumerable.Range(0, 6).Select(i => Add<AudioSource>(battle.gameObject)).ToArray();
        battle.startBk = Make("Start Background");
        var counted = new System.Collections.Generic.List<string>();
        // Twenty 0.25 s frames cover 5 s. Only new texts are kept, so the list is the countdown in
        // order, ending with an empty text.
        for (int i = 0; i < 20; i++)
        {
            Host.Frame(0.25f);
            if (!counted.Contains(battle.startTimeTxt.text)) counted.Add(battle.startTimeTxt.text);
        }
        Assert.Equal(new[] { "3", "2", "1", "GO", "" }, counted);
        battle.playerChoose = chosen;
        // Each round expects the enemy to pick the next choice, (chosen + 1) % 3, so 0 meets 1 and
        // 2 meets 0.
        Run(1.25f, 0.25f);
        Assert.Equal((chosen + 1) % 3, battle.enemyChoose);
        foreach (KeyCode key in change)
        {
            Host.Tap(key);
            Host.Frame(0.25f);
        }
        Run(1, 0.25f);
        return (battle.statusText.text, battle.points);
    }

    [Fact]
    public void Job21_RockPaperScissors_CountdownChooseTheEnemyAnswersAndAWinScoresThenTheNextRound()
    {
        // Left turns choice 0 into 2 against the enemy's 1, and the win takes points to 6. A
        // second later the time slider reads 4 and the countdown shows 3 again.
        Assert.Equal(("Nice", 6), Round(0, KeyCode.LeftArrow));
        Assert.Equal(2, battle.playerChoose);
        Run(1, 0.25f);
        Assert.Equal(4, battle.sTime.value);
        Assert.Equal("3", battle.startTimeTxt.text);
    }

    [Fact]
    public void RockPaperScissors_GoodVeryGoodDrawAndBad()
    {
        // Each Round opens a new battle, so each tuple holds one round's points: 6 after a win, 5
        // after a draw and 4 after a loss. Points set to 0 stay 0 over ten more seconds.
        Assert.Equal(("Good", 6), Round(1, KeyCode.LeftArrow));
        Assert.Equal(("Very Good", 6), Round(2, KeyCode.LeftArrow));
        Assert.Equal(("Draw", 5), Round(0, KeyCode.RightArrow));
        Assert.Equal(("Bad", 4), Round(0));
        battle.points = 0;
        Run(10, 0.25f);
        Assert.Equal(0, battle.points);
    }
}
