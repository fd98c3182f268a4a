/*
 * Drives the game's platform, hazard, geyser and help-sign components through simulated time in
 * xUnit tests, and checks positions, parenting, flags and destruction at chosen moments. Each fact
 * builds its objects with the inherited Game helpers, advances time with Run or Host.Frame, and
 * sends keys through Host.Hold, Host.Release and Tap. Most expected values depend on the time
 * already run in that fact, so changing one duration shifts every later check in it. Destruction
 * is checked with Unity's overloaded == against null.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlatformTests : Game
{
    /// <summary>
    /// xUnit creates a new instance for every fact, so each test starts with a freshly opened level
    /// and the hero in place.
    /// </summary>
    public PlatformTests()
    {
        Host.Open("Level 9");
        Hero();
    }

    // A platform box under the hero's feet, or wherever it is put.
    static T Platform<T>(float x = 0, float y = -0.4f) where T : Component, new() => Add<T>(Trigger(Make(typeof(T).Name, x, y), 2, 0.4f));

    [Fact]
    public void Job15_CarryingPlatforms_ASpawnedSidePlatformCarriesThePlayerThenGoes()
    {
        PlatformMoveSide side = Prefab<PlatformMoveSide>();
        Trigger(side.gameObject, 2, 0.4f);
        side.speed = 2;
        SpawnPtfMoveSide spawner = Add<SpawnPtfMoveSide>(Make("Spawner", 0, -0.5f));
        (spawner.spawnTime, spawner.platform) = (1, side.transform);
        // Running 1.05 s takes the spawner just past its 1 s spawn time. Disabling it right after
        // keeps the later checks on the clone it produced.
        Run(1.05f);
        spawner.enabled = false;
        // After a short press to the right, the hero is expected to be parented to the clone and
        // to have speed 3.
        Host.Hold(KeyCode.RightArrow);
        Run(0.05f);
        Host.Release(KeyCode.RightArrow);
        Transform ride = player.transform.parent;
        Assert.Equal("PlatformMoveSide(Clone)", ride.gameObject.name);
        Assert.Equal(3, player.speed);
        // The offset is recorded so the check one second later can show, to three decimals, that
        // the player moved with the platform.
        float gap = player.transform.position.x - ride.position.x;
        Run(1);
        // The clone spawns at about 1.0 s and moves at speed 2. It is near x 0.1 when the offset
        // is taken and about 2.1 one second later.
        Assert.InRange(ride.position.x, 2, 2.2f);
        Assert.Equal(gap, player.transform.position.x - ride.position.x, 3);
        Run(9);
        // Unity's overloaded equality reports a destroyed object as null, which Assert.Null would
        // not see.
        Assert.True(ride == null);
        // A wide Lava1Plat trigger covers the hero, and the player object must still exist after
        // 10.1 s on it.
        Add<Lava1Plat>(Trigger(Make("Lift"), 99, 1));
        Run(10.1f);
        Assert.True(player != null);
    }

    [Fact]
    public void CarryingPlatforms_MovePlayerAndTheLavaPlatformsCarryAndLetGo()
    {
        MovePlayer still = Platform<MovePlayer>();
        // With left held for 0.1 s, the hero must be parented to the platform at speed 2. One
        // second later it must be unparented.
        Host.Hold(KeyCode.LeftArrow);
        Run(0.1f);
        Assert.Same(still.transform, player.transform.parent);
        Assert.Equal(2, player.speed);
        Run(1);
        Assert.Null(player.transform.parent);

        LavaPlatforms lava = Add<LavaPlatforms>(Make("Lava", 0));
        Lava1Plat lift = Prefab<Lava1Plat>();
        Trigger(lift.gameObject, 2, 0.4f);
        (lava.up, lava.spawnTime, lava.platform, lava.spawn, lava.parent) = (false, 1, lift.gameObject, Make("Spawn"), Make("Platforms"));
        Run(1.05f);
        lava.enabled = false;
        Transform rising = lava.parent.transform.GetChild(0);
        // The comparer allows 0.1 of slack on y but needs z to be exactly 2. So (-3.3, 2) passes,
        // while (-3.35, 1.9) fails.
        Assert.Equal((-3.35f, 2), (rising.position.y, rising.position.z), (a, b) => System.Math.Abs(a.Item1 - b.Item1) < 0.1f && a.Item2 == b.Item2);
        Run(1);
        // One second later the platform has risen by about 1.5 from -3.35.
        Assert.InRange(rising.position.y, -1.9f, -1.75f);
        Run(9);
        Assert.True(rising == null);
    }

    [Fact]
    public void CarryingPlatforms_TheSurfPlatformsRideToTheGroundAhead()
    {
        Ground(12, 0);
        PlatformSurf surf = Platform<PlatformSurf>();
        surf.speed = 2;
        Run(0.5f);
        Assert.Same(surf.transform, player.transform.parent);
        // At speed 2 for 0.5 s, the surf platform moves from x 0 to about 1.
        Assert.InRange(surf.transform.position.x, 0.9f, 1.1f);
        Run(3);
        Assert.True(surf.off);
        Run(2);
        Assert.True(surf == null);

        // Reopening the level and calling Hero again gives the second half a fresh scene inside
        // the same fact.
        Host.Open("Level 9");
        Hero();
        Ground(6, 0);
        PlatformSurf2 ride = Platform<PlatformSurf2>();
        (ride.speed, ride.speedJump) = (2, 4);
        (ride.surf, ride.posNormal, ride.posJump) = (Make("Surf", 0, -0.5f, ride.transform).transform, Make("Normal", 0, -0.5f, ride.transform).transform, Make("Jump", 0, 1.5f, ride.transform).transform);
        // The three markers are children of the ride, at 0.5 below and 1.5 above it. After 0.5 s
        // the hero must be held and parented to the surf marker.
        Run(0.5f);
        Assert.False(player.move);
        Assert.Same(ride.surf, player.transform.parent);
        // Tapping up must lift the surf marker above y 0 within 0.3 s. After 2 s more, the ride
        // must be off and the hero free to move.
        Tap(KeyCode.UpArrow);
        Run(0.3f);
        Assert.True(ride.surf.position.y > 0);
        Run(2);
        Assert.False(ride.on);
        Assert.True(player.move);
    }

    [Fact]
    public void Job16_PlatformsThatGiveWay_BridgeAnimationFallTreeLavaFallAndLavaUp()
    {
        // Each of these sits at the default (0, -0.4) under the hero, except the tree at x 5 and
        // LavaUp at (20, -4).
        BridgeFall bridge = Platform<BridgeFall>();
        (bridge.speedFall, bridge.pointFall) = (-1, Make("Bottom", 0, -1.5f).transform);
        PlatformAnimation press = Platform<PlatformAnimation>();
        PlatformFall fall = Platform<PlatformFall>();
        fall.speedFall = -1;
        Lava2JumpFall lavaFall = Platform<Lava2JumpFall>();
        lavaFall.speed = -1;
        LavaUp lavaUp = Add<LavaUp>(Make("Lava Up", 20, -4));
        (lavaUp.speed, lavaUp.maxY, lavaUp.timeUp) = (2, 0, 3);
        TreeCutPlatform tree = Platform<TreeCutPlatform>(5);
        Run(0.5f);
        // At speed -1 for 0.5 s, each sinking platform goes from -0.4 to about -0.9.
        foreach (Component sinking in new Component[] { bridge, fall, lavaFall }) Assert.InRange(sinking.transform.position.y, -0.9f, -0.85f);
        Assert.Equal(-0.5f, press.transform.position.y, 3);
        // LavaUp has timeUp 3, so at 0.5 s it is still at its start height of -4.
        Assert.Equal(-4, lavaUp.transform.position.y);
        // The hero stands on the tree for 0.1 s and is then moved to x 8, so the tree check
        // follows one brief visit.
        player.transform.position = new Vector3(5, 0, 0);
        Run(0.1f);
        player.transform.position = new Vector3(8, 0, 0);
        Run(1.1f);
        Assert.InRange(tree.transform.position.y, -1.5f, -1.4f);
        Assert.Equal(-0.4f, press.transform.position.y, 3);
        Run(2);
        Assert.Equal(-0.4f, bridge.transform.position.y, 3);
        // At 3.7 s in total, LavaUp has risen for about 0.7 s past its 3 s wait at speed 2: -4 +
        // 1.4 = -2.6.
        Assert.InRange(lavaUp.transform.position.y, -2.7f, -2.5f);
        Run(6.5f);
        Assert.True(lavaFall == null);
    }

    [Fact]
    public void Job17_Hazards_SpawnersOnTheirTimersAndWhatTheySpawnMovesUntilGroundOrItsTimeThenGoes()
    {
        Ground(0, -6, 100);
        BushFall bush = Prefab<BushFall>("Sprite");
        // The bush template's first child gets a SpriteRenderer.
        Add<SpriteRenderer>(bush.transform.GetChild(0).gameObject);
        bush.speed = -2;
        BushFall bushes = Add<BushFall>(Make("Bushes"));
        (bushes.spawn, bushes.bushFall, bushes.spawnTime) = (true, bush.gameObject, 1);
        // The five spawn points run from x 10 to x 14, all at y -3.
        bushes.spawnPoints = Enumerable.Range(0, 5).Select(i => Make("Point", 10 + i, -3).transform).ToArray();
        FireBall ball = Prefab<FireBall>();
        ball.speedFall = 1;
        FireBallSpawn fire = Add<FireBallSpawn>(Make("Fire", -10));
        (fire.spawnTime, fire.FireBall) = (1, ball.gameObject);
        Run(1.5f);
        Transform fallen = GameObject.Find("BushFall(Clone)").transform;
        // A bush spawned at y -3 at 1 s and falling at speed 2 is near -4 after 0.5 s.
        Assert.InRange(fallen.position.y, -4.1f, -3.9f);
        Run(0.55f);
        // Falling freely it would reach -5.1 after 1.05 s. Holding at -4.5 shows that it stopped.
        Assert.Equal(-4.5f, fallen.position.y, 1);
        Run(1);
        Assert.True(fallen == null);
        // The fireball must be above y 0 now and gone within 10 s.
        Transform flying = GameObject.Find("FireBall(Clone)").transform;
        Assert.True(flying.position.y > 0);
        Run(10);
        Assert.True(flying == null);
    }

    [Fact]
    public void Hazards_RollingJumpingAndFallingThingsStopAtGroundOrLeaveInTime()
    {
        BushRoll roll = Prefab<BushRoll>("Sprite");
        // The template is tagged Enemy and has two circle colliders, so the later checks can show
        // the spawned bush losing the tag and having every collider disabled.
        roll.gameObject.tag = "Enemy";
        Add<CircleCollider2D>(roll.gameObject);
        Add<CircleCollider2D>(roll.gameObject);
        Add<SpriteRenderer>(roll.transform.GetChild(0).gameObject);
        BushRoll rolls = Add<BushRoll>(Make("Rolls", 20, 3));
        (rolls.spawn, rolls.rollSpawn) = (true, roll.gameObject);
        Ground(15, 3);
        BushJump jumper = Add<BushJump>(Make("Jumper", 30, 3));
        jumper.jumpForce = 4;
        Add<Rigidbody2D>(jumper.gameObject);
        Make("Sprite", 30, 3, jumper.transform);
        TrunkFall trunk = Add<TrunkFall>(Make("Trunk", 40, 14));
        (trunk.up, trunk.speedFall) = (true, 2);
        // The smoke's destroyTime of 1 s removes it before the check at 1.5 s.
        Add<DestroyObjTime>(Make("Smoke")).destroyTime = 1;
        GeiseTrunk geyser = Add<GeiseTrunk>(Make("Geyser", 50));
        (geyser.trunks, geyser.spawn) = (new[] { Host.Prefab(Make("Log")), Host.Prefab(Make("Log")) }, new[] { geyser.transform, geyser.transform });
        GameObject stoneTrigger = Trigger(Make("Stone Trigger"));
        StoneRoll stones = Add<StoneRoll>(stoneTrigger);
        StoneRoll stone = Prefab<StoneRoll>("Sprite");
        Add<Rigidbody2D>(stone.gameObject);
        (stone.stone, stone.speed) = (true, 2);
        (stones.spawn, stones.stoneSpawn, stones.pointSpawn) = (true, stone.gameObject, Make("Point"));
        Ground(6, 0);
        Run(1.5f);
        Assert.True(trunk == null && GameObject.Find("Smoke") == null);
        // The stone trigger's first child carries the Rigidbody2D and StoneRoll, and its body must
        // be frozen on Y.
        Assert.Equal(RigidbodyConstraints2D.FreezePositionY, stoneTrigger.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints);
        Run(2.4f);
        GameObject bush = GameObject.Find("BushRoll(Clone)");
        // After 3.9 s the rolling bush must sit between x 16 and 16.3.
        Assert.InRange(bush.transform.position.x, 16, 16.3f);
        Assert.Equal("Untagged", bush.tag);
        Assert.DoesNotContain(bush.GetComponents<CircleCollider2D>(), c => c.enabled);
        // The jumper's vertical velocity must equal its jumpForce of 4.
        Assert.Equal(4, jumper.GetComponent<Rigidbody2D>().velocity.y);
        Assert.False(stoneTrigger.transform.GetChild(0).GetComponent<StoneRoll>().enabled);
        Run(0.2f);
        // Two children are expected, matching the two entries in trunks and spawn.
        Assert.Equal(2, geyser.transform.childCount);
    }

    [Fact]
    public void Job18_GeysersAndFire_GeysersLiftOrPressThePlayerAndFireSwitchesHeight()
    {
        Geise lift = Platform<Geise>(0, 0);
        Run(0.5f);
        Assert.InRange(player.GetComponent<Rigidbody2D>().velocity.y, 0.9f, 1.1f);
        // Deactivating the lifting geyser leaves only the pressing one acting on the hero.
        lift.gameObject.SetActive(false);
        GeiseDown press = Platform<GeiseDown>(0, 0);
        press.force = 4;
        Run(0.5f);
        Assert.InRange(player.GetComponent<Rigidbody2D>().velocity.y, -1.1f, -0.9f);

        FireHight fire = Add<FireHight>(Make("Fire"));
        (fire.fire, fire.fireHight) = (Make("Low"), Make("High"));
        // After a single frame, the low fire must be showing and the high one hidden.
        Host.Frame();
        Assert.True(fire.fire.activeSelf && !fire.fireHight.activeSelf);
        // Running for the component's own up time must swap the two fires.
        Run(fire.up);
        Assert.True(fire.fireHight.activeSelf && !fire.fire.activeSelf);
    }

    [Fact]
    public void Job23_HelpSign_EnteringShowsTheQuestionAndStopsThePlayerEClosesIt()
    {
        // At (0, 0) the sign's trigger covers the hero, so the hero is inside it without moving.
        ShowHelp help = Platform<ShowHelp>(0, 0);
        help.question = Make("Question");
        Run(0.1f);
        Assert.True(help.question.activeSelf);
        Assert.False(player.move);
        // After E is tapped, one more frame runs before the question and movement are checked.
        Tap(KeyCode.E);
        Host.Frame();
        Assert.False(help.question.activeSelf);
        Assert.True(player.move);
    }
}
