/*
 * Drives the player character through Level 7 with helpers from the Game base class: build the
 * hero, hold, release or tap keys, and advance time. Each test then checks the hero's transform,
 * Rigidbody2D, flags and the PlayerPrefs counters for jumps and deaths. xUnit creates a new
 * instance for every test, so the constructor reopens the level before each one.
 */
using UnityEngine;
using Xunit;

public class HeroTests : Game
{
    /// <summary>
    /// Calls GetComponent on every read instead of caching the result, so it reaches the body of
    /// whatever object player refers to at that moment.
    /// </summary>
    Rigidbody2D Body => player.GetComponent<Rigidbody2D>();

    public HeroTests()
    {
        Host.Open("Level 7");
    }

    [Fact]
    public void Job8_TheHero_RunsTurnsJumpsAndAnEnemyKillsItSoTheLevelReloads()
    {
        Hero();
        Host.Hold(KeyCode.RightArrow);
        Run(1);
        Host.Release(KeyCode.RightArrow);
        // One second of holding right must leave the hero at an x between 3.3 and 3.5.
        Assert.InRange(player.transform.position.x, 3.3f, 3.5f);
        Host.Hold(KeyCode.LeftArrow);
        Run(0.5f);
        Host.Release(KeyCode.LeftArrow);
        Assert.True(player.sprite.flipX);

        Tap(KeyCode.UpArrow);
        Assert.Equal(5, Body.velocity.y);
        Assert.Equal(1, PlayerPrefs.GetInt("JumpTimesAchievements"));

        // The enemy is placed at the hero's own x and tagged Enemy. One frame of contact is enough
        // to end the hero's life.
        Trigger(Make("Enemy", player.transform.position.x)).tag = "Enemy";
        Host.Frame();
        Assert.False(player.live);
        Run(0.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("DieTimesAchievements"));
        Assert.False(player.GetComponent<CapsuleCollider2D>().enabled);
        Run(1.6f);
        Assert.True(player == null);
        Assert.Equal("Level 7", Scene);
    }

    [Fact]
    public void TheHero_AWallStopsTheRun()
    {
        Hero();
        Ground(0.6f, 0, 0.5f);
        Host.Hold(KeyCode.RightArrow);
        Run(0.5f);
        Assert.Equal(0, player.transform.position.x);
        Assert.False(player.right);
    }

    [Fact]
    public void TheHero_OneAirJumpAndReleasingUpCutsTheJumpShort()
    {
        Hero();
        // Starting 3 units up puts the hero in the air, so the first Up tap here is already the
        // one allowed air jump.
        player.transform.position = new Vector3(0, 3, 0);
        Host.Frame();
        Tap(KeyCode.UpArrow);
        Assert.Equal(5, Body.velocity.y);
        Host.Frame();
        // With Up released, the next frame cuts the upward speed from 5 to 1.
        Assert.Equal(1, Body.velocity.y);
        Tap(KeyCode.UpArrow);
        Host.Frame();
        // A second tap in the air gives no jump: the speed keeps falling to -3 and the jump
        // counter stays at 1.
        Assert.Equal(-3, Body.velocity.y);
        Assert.Equal(1, PlayerPrefs.GetInt("JumpTimesAchievements"));
    }

    [Fact]
    public void TheHero_EachUpIsASwimStrokeInWaterAndLeafUpGlides()
    {
        Hero().water = true;
        Host.Frame();
        Tap(KeyCode.UpArrow);
        Tap(KeyCode.UpArrow);
        // Two taps in water give 10, twice the 5 of a single jump, and each stroke counts toward
        // the jump total of 2.
        Assert.Equal(10, Body.velocity.y);
        Assert.Equal(2, PlayerPrefs.GetInt("JumpTimesAchievements"));

        player.water = false;
        player.leafUp = true;
        Body.velocity = new Vector2(0, 0);
        Host.Hold(KeyCode.UpArrow);
        Run(1);
        Assert.Equal(0.1f, Body.gravityScale);
        Assert.InRange(Body.velocity.y, 2.9f, 3.1f);
    }

    [Fact]
    public void TheHero_EachPowerUpHasItsLookAndStarPowerTogglesWithAOnlyWithThreeStars()
    {
        PlayerPrefs.SetInt("PlayerPowerStar", 3);
        Hero();
        // Every controller is a new instance, so Assert.Same can tell which look the dino's
        // Animator received. Index 1 is the star look.
        RuntimeAnimatorController[] looks = { player.normalAnimator = new(), player.startUpAnimator = new(),
            player.bombUpAnimator = new(), player.hiddenUpAnimator = new(), player.leafUpAnimator = new() };
        Animator look = player.dino.GetComponent<Animator>();
        Tap(KeyCode.A);
        Host.Frame();
        Assert.Equal((true, 5f, true), (player.starPower, player.speed, player.transform.GetChild(4).GetComponent<AudioSource>().enabled));
        Assert.Same(looks[1], look.runtimeAnimatorController);
        Tap(KeyCode.A);
        // For 2, 3 and 4 exactly one of bombUp, hiddenUp and leafUp becomes true. For 0 all three
        // are false, which must give the normal look.
        foreach (int i in new[] { 0, 2, 3, 4 })
        {
            (player.bombUp, player.hiddenUp, player.leafUp) = (i == 2, i == 3, i == 4);
            Host.Frame();
            Assert.Same(looks[i], look.runtimeAnimatorController);
        }

        PlayerPrefs.SetInt("PlayerPowerStar", 2);
        Host.Open("Level 7");
        Hero();
        Tap(KeyCode.A);
        Assert.False(player.starPower);
    }

    [Fact]
    public void TheHero_FallingBelowTheLevelKillsOnceAndTheDeathCountStopsAt101()
    {
        // The death counter starts at its limit, so the fall below must leave it at 101 rather
        // than raising it.
        PlayerPrefs.SetInt("DieTimesAchievements", 101);
        Hero();
        player.transform.position = new Vector3(0, -5, 0);
        Run(1);
        Assert.False(player.live);
        Assert.Equal(101, PlayerPrefs.GetInt("DieTimesAchievements"));
        Assert.True(player.sounds[3].isPlaying);
    }

    [Fact]
    public void TheHero_TheFootstepSoundPlaysWhileAnArrowIsHeld()
    {
        PlayerSounds steps = Add<PlayerSounds>(Make("Steps"));
        steps.player = Hero();
        steps.sounds = new[] { Add<AudioSource>(steps.gameObject) };
        Host.Hold(KeyCode.LeftArrow);
        Host.Frame();
        Assert.True(steps.sounds[0].enabled);
        Host.Release(KeyCode.LeftArrow);
        Host.Frame();
        Assert.False(steps.sounds[0].enabled);
    }
}
