/*
 * Runs the effect scripts side by side in the menu scene and checks each one after set spans of
 * game time. It covers moves, spins, a camera orbit, a scrolling sky texture, a looped effect that
 * stops and then destroys itself, and the world switch that holding the left arrow starts.
 */
using UnityEngine;
using Xunit;

public class EffectTests : Game
{
    [Fact]
    public void Job22_Effects_StopAndGoTurnMoveCircleScrollAndTheWorldChangesUnderAFade()
    {
        Host.Open("Menu");
        GameObject fx = Make("Effect");
        Add<ParticleSystem>(fx);
        Add<CFX_AutoStopLoopedEffect>(fx).effectDuration = 1;
        Add<CFX_AutoDestructShuriken>(fx);
        CFX_Demo_Translate move = Add<CFX_Demo_Translate>(fx);
        move.speed = 1;
        Transform spark = Make("Spark").transform;
        Add<CFX_Demo_RandomDir>(spark.gameObject);
        Add<CFX_Demo_RandomDirectionTranslate>(spark.gameObject).speed = 1;
        Transform orbit = Make("Camera", 5).transform;
        Transform center = Make("Center").transform;
        Add<CFX_AutoRotate>(center.gameObject).rotation = new Vector3(0, 0, 90);
        Add<CFX_Demo_RotateCamera>(orbit.gameObject).rotationCenter = center;
        MeshRenderer sky = Add<MeshRenderer>(Make("Sky"));
        Add<EffectOffsetMaterial>(sky.gameObject);
        EnvironmentChange change = Add<EnvironmentChange>(Make("Worlds"));
        change.words = new[] { Make("World 1"), Make("World 2"), Make("World 3"), Make("World 4") };
        change.skymt = new[] { new Material(), new Material(), new Material(), new Material() };
        (change.sky, change.fade) = (Add<MeshRenderer>(Make("Back Sky")), Add<Animator>(Make("Fade")));

        Run(1);
        Assert.Equal(1, fx.transform.position.z, 1);
        // A spin of 90 degrees about z for 1 s gives a quaternion z of sin 45°, about 0.707.
        Assert.Equal(0.707f, center.rotation.z, 2);
        Assert.Equal(0, spark.rotation.x, 4);
        Assert.InRange(spark.position.magnitude, 1e-4f, 1.01f);
        // The camera keeps its distance of 5 from Center, which sits at the origin, while it
        // circles.
        Assert.Equal(5, orbit.position.magnitude, 3);
        Assert.InRange(orbit.position.z, -2.6f, -2.4f);
        Assert.Equal(0.2f, sky.material.mainTextureOffset.x, 1);
        Host.Frame();
        Assert.False(move.enabled);
        Host.Hold(KeyCode.LeftArrow);
        Run(1);
        Assert.Equal(0.5f, sky.material.mainTextureOffset.x, 1);
        // This compares through the stub's == operator, which treats a destroyed object as null.
        Assert.True(fx == null);
        Assert.True(change.words[2].activeSelf);
        Assert.Same(change.skymt[2], change.sky.material);
        Run(9.1f);
        Assert.True(change.words[3].activeSelf && !change.words[2].activeSelf);
    }
}
