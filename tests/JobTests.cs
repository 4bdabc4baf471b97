/*
 * xUnit tests that build objects with one script each and drive them through the stub engine's
 * frame loop, checking positions, rotations, scales, texture offsets and object lifetimes. Vectors
 * are compared with a small tolerance, and RunFrames steps the clock by a fixed delta.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Engine.Objects and Time.time are static, so without this reset one test's objects and clock
    /// would leak into the next.
    /// </summary>
    public JobTests()
    {
        Engine.Objects.Clear();
        Time.time = 0;
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Compares the three components within 1e-3, so rounding from the quaternion math does not
        // fail a test.
        Assert.Equal(new[] { expected.x, expected.y, expected.z }, new[] { actual.x, actual.y, actual.z }, (a, b) => Math.Abs(a - b) < 1e-3);
    }

    static void RunFrames(int count, float deltaTime)
    {
        for (var i = 0; i < count; i++)
        {
            Engine.RunFrame(deltaTime);
        }
    }

    [Fact]
    public void DontDestroyOnloadKeepsOnlyItsObjectAcrossASceneLoad()
    {
        var kept = new GameObject("kept");
        kept.AddComponent<DontDestroyOnload>();
        new GameObject("other");
        SceneManager.LoadScene("next");
        Assert.Equal(new[] { kept }, Engine.Objects);
    }

    [Fact]
    public void FloatateBobsAboveItsStartHeightAndSpinsAboutOwnYThenWorldXAndZ()
    {
        var obj = new GameObject("float");
        obj.transform.position = new Vector3(0, 2, 0);
        obj.transform.rotation = Quaternion.Euler(0, 0, 90);
        obj.AddComponent<Floatate>().bobOffset = 1;
        Engine.RunFrame(0.5f);
        // (cos + 1) / 2 lies in 0 to 1, so the height stays between 2 and 2.5; here cos(4.5) ≈
        // -0.211 gives y ≈ 2.197.
        Assert.Equal(2 + (MathF.Cos(4.5f) + 1) / 2 * 0.5f, obj.transform.position.y, 4);
        // Expected facing is built innermost first: 40° about Y inside the starting 90° about Z,
        // which is a turn about the object's own Y, then 20° about X and 10° about Z outside it,
        // which are world axes.
        var spun = Quaternion.Euler(0, 0, 10) * (Quaternion.Euler(20, 0, 0) * (Quaternion.Euler(0, 0, 90) * (Quaternion.Euler(0, 40, 0) * Vector3.forward)));
        Near(spun, obj.transform.rotation * Vector3.forward);
    }

    [Fact]
    public void FloatateWarnsOnNegativeValuesWithItsObjectAndGoesOn()
    {
        var log = new StringWriter();
        Console.SetOut(log);
        var floatate = new GameObject("float").AddComponent<Floatate>();
        // Awake runs inside AddComponent, so an empty log shows the default values raise no
        // warning.
        Assert.Equal("", log.ToString());
        floatate.bobSpeed = -1;
        floatate.bobHeight = -2;
        floatate.Awake();
        // Each warning must carry the object's name "(float)", and the bobSpeed warning must come
        // before the bobHeight one.
        Assert.Matches(@"bobSpeed value!.*\(float\)\s+.*bobHeight value!.*\(float\)", log.ToString());
        Engine.RunFrame(1);
        // The negative values are still used: after one frame of 1 s, y = (0.540 + 1) / 2 × -2 ≈
        // -1.540.
        Assert.Equal((MathF.Cos(-1) + 1) / 2 * -2, floatate.transform.position.y, 4);
    }

    [Fact]
    public void ParticleSettingDestroysItsObjectLifeTimeAfterStartUnlessNegative()
    {
        var particle = new GameObject("particle");
        particle.AddComponent<ParticleSetting>();
        var lasting = new GameObject("lasting");
        lasting.AddComponent<ParticleSetting>().LifeTime = -1;
        // The default lifetime is bounded by these checks: the object is still present at t = 1.0
        // s and gone by t = 3.0 s.
        RunFrames(4, 0.25f);
        Assert.True(particle);
        RunFrames(8, 0.25f);
        Assert.False(particle);
        Assert.True(lasting);
    }

    [Fact]
    public void RandomrotationTakesEachComponentFromARandomRotationOnceAtStart()
    {
        var obj = new GameObject("random");
        obj.AddComponent<Randomrotation>();
        Engine.RunFrame(0.1f);
        var rotation = obj.transform.rotation;
        // A random rotation with an exactly zero x, y or z is very unlikely, so nonzero parts show
        // the rotation was set.
        Assert.DoesNotContain(0, new[] { rotation.x, rotation.y, rotation.z });
        Engine.RunFrame(0.1f);
        // An unchanged rotation after a second frame shows it is applied only once.
        Assert.Equal(rotation, obj.transform.rotation);
    }

    [Fact]
    public void SlashGrowsBySpeedPerSecondHoldingYAtZeroButNotX()
    {
        var growing = new GameObject("growing");
        growing.AddComponent<Slash>().speed = new Vector3(2, 3, 0);
        var shrinking = new GameObject("shrinking");
        shrinking.AddComponent<Slash>().speed = new Vector3(-4, -4, 0);
        RunFrames(4, 0.25f);
        // After 1 s, growing has x = 1 + 2 = 3 and y = 1 + 3 = 4. Shrinking has x = 1 - 4 = -3,
        // but y is held at 0 rather than going to -3.
        Near(new Vector3(3, 4, 1), growing.transform.localScale);
        Near(new Vector3(-3, 0, 1), shrinking.transform.localScale);
    }

    [Fact]
    public void SmoothFollowEasesTheShortWayRoundBehindAndAboveItsTargetOrStaysPutWithNone()
    {
        var player = new GameObject("player");
        player.transform.position = new Vector3(1, 2, 3);
        player.transform.rotation = Quaternion.Euler(0, 10, 0);
        var camera = new GameObject("camera");
        camera.transform.rotation = Quaternion.Euler(0, 350, 0);
        camera.AddComponent<SmoothFollow>().target = player.transform;
        var idle = new GameObject("idle");
        idle.AddComponent<SmoothFollow>();
        var gone = new GameObject("gone");
        var lost = new GameObject("lost");
        lost.AddComponent<SmoothFollow>().target = gone.transform;
        // With a zero delay, gone is removed at the start of the next frame, so lost's target no
        // longer exists.
        UnityEngine.Object.Destroy(gone, 0);
        Engine.RunFrame(0.25f);
        var yaw = 5 * MathF.PI / 180;
        // The camera at 350° and the target at 10° are 20° apart the short way, and the expected
        // yaw is 5°. The camera sits 10 back along that yaw and 1.5 above y = 2.
        Near(new Vector3(1 - 10 * MathF.Sin(yaw), 3.5f, 3 - 10 * MathF.Cos(yaw)), camera.transform.position);
        // atan(0.15) ≈ 8.53° is the downward angle across a 1.5 drop over 10, which faces the
        // target.
        Near(new Vector3(MathF.Atan(0.15f) * 180 / MathF.PI, 5, 0), camera.transform.eulerAngles);
        Near(default, idle.transform.position);
        Near(default, lost.transform.position);
    }

    [Fact]
    public void UVdhStepsThroughTheCellsOfItsSheetAndMovesADetailMapOnlyWhereThereIsOne()
    {
        var detailed = new GameObject("detailed");
        var material = detailed.AddComponent<Renderer>().material = new Material("_MainTex", "_DetailTex");
        detailed.AddComponent<UVdh>();
        var plain = new GameObject("plain");
        var plainMaterial = plain.AddComponent<Renderer>().material = new Material("_MainTex");
        plain.AddComponent<UVdh>();
        Engine.RunFrame(0.25f);
        // Offsets move in multiples of the 0.25 cell size set as the texture scale.
        Assert.Equal(new Vector2(0.25f, 0.25f), material.mainTextureScale);
        Assert.Equal(new Vector2(0.25f, 0), material.GetTextureOffset("_MainTex"));
        RunFrames(4, 0.25f);
        Assert.Equal(new Vector2(0.5f, 0.75f), material.GetTextureOffset("_MainTex"));
        Assert.Equal(new Vector2(0.5f, 0.75f), material.GetTextureOffset("_DetailTex"));
        // The plain material still has no detail texture, so none was added to it.
        Assert.False(plainMaterial.HasProperty("_DetailTex"));
    }
}
