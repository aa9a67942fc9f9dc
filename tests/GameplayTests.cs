/*
 * Drives the level scene in counted frames of 1/30 s. It checks the cloud's scroll and wrap, and
 * bullets spawned by Fire against the traffic and the police. It also checks the police's health
 * and hit mark, the end of the run with its stars and time, and the player's acceleration effect.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
    // A bullet from z 0 reaches the vehicles' z 20 in its fourth frame.
    static void Fire(float x)
    {
        Object.Instantiate(Scene.Prefabs.Find("BulletGroup").gameObject, new Vector3(x, 0, 0), new Quaternion(0, 0, 0, 1));
        Frames(4);
    }

    [Fact]
    public void CloudScrollsRightAndWrapsFromTenToMinusTen()
    {
        Build();
        Transform cloud = Find("Level/Cloud").transform;
        float x = cloud.position.x;
        Frames(1);
        Assert.Equal(x + 0.1f, cloud.position.x, 4);
        // Runs single frames until x drops to zero or below. The final assertion expects this to
        // happen only through the jump from past 10 back to -10.
        while (cloud.position.x > 0)
            Frames(1);
        Assert.Equal(new Vector3(-10, 4, 50), cloud.position);
    }

    [Fact]
    public void BulletsDestroyTrafficAndWearDownThePoliceUntilTheRunEnds()
    {
        Build();
        Fire(3);
        Assert.Null(Find("Level/Traffic"));
        Assert.Null(Find("BulletGroup(Clone)"));
        Assert.Contains("sound explosion at (3.0, 0.0, 20.0)", output.ToString());

        OpponentKinematics police = Find<OpponentKinematics>("Level/Police");
        Fire(0);
        // The police start at 10 health, so one hit leaves 10 minus the player's attack. The test
        // then expects eight hits in all to leave them standing and the ninth to end the run.
        Assert.Equal(10 - SuperWingsController.Instance.PlayerAttack, police.HealthPoint, 4);
        Assert.True(Find("Level/Police/BossTargetPoint/HitMark").activeSelf);
        for (int i = 0; i < 7; i++)
            Fire(0);
        Assert.NotNull(Find("Level/Police"));
        Assert.False(OnTheRunGameplay.Instance.GameOver);

        Fire(0);
        Assert.Null(Find("Level/Police"));
        Assert.Contains("game over here", output.ToString());
        Assert.Equal(1, OnTheRunSingleRunMissions.Instance.CurrStars);
        Assert.Equal(TimeManager.Instance.GameTime, OnTheRunSingleRunMissions.Instance.realTotal_time);
        Assert.True(OnTheRunGameplay.Instance.GameOver);
    }

    [Fact]
    public void UnusedBulletLeavesWithItsGroupAfterPointNineSecondsAndClearsTheHitMark()
    {
        Build();
        Fire(0);
        GameObject hitMark = Find("Level/Police/BossTargetPoint/HitMark");
        Assert.True(hitMark.activeSelf);
        Fire(20);
        // Fire has already run 4 frames, so 26 frames of 1/30 s, about 0.87 s, have passed here.
        // The 27th frame reaches 0.9 s and removes the group.
        Frames(22);
        Assert.NotNull(Find("BulletGroup(Clone)"));
        Assert.True(hitMark.activeSelf);
        Frames(1);
        Assert.Null(Find("BulletGroup(Clone)"));
        Assert.False(hitMark.activeSelf);
    }

    [Fact]
    public void ZeroDamageStillTakesOnePointAHit()
    {
        PlayerPrefs.SetInt("selcat", 9);
        Build();
        // Saved car 9 has zero attack, yet a hit still takes health from 10 to 9.
        Assert.Equal(0, SuperWingsController.Instance.PlayerAttack);
        Fire(0);
        Assert.Equal(9, Find<OpponentKinematics>("Level/Police").HealthPoint);
    }

    [Fact]
    public void PlayerAccShowsAndHidesTheAccelerationEffect()
    {
        Build();
        GameObject accFx = Find("Level/Player").transform.Find("AccFx").gameObject;
        SuperWingsEventsManager.Instance.playerAcc(true);
        Assert.True(accFx.activeSelf);
        SuperWingsEventsManager.Instance.playerAcc(false);
        Assert.False(accFx.activeSelf);
    }
}
