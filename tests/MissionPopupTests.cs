/*
 * Checks the mission popup against saved progress: which rows, titles, bars and reward icons show
 * on the main and daily tabs, and what collecting pays. Helpers read text and visibility under a
 * row, press buttons by calling their release handler, and count the coin icons that fly to the
 * currency bar. Saved values are set before Build so the popup reads them as it loads, and a test
 * that rebuilds clears the engine first.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MissionPopupTests : SceneTest
{
    const string Content = "UI/SWMissionPopup/content/";

    static string Text(Transform row, string path)
    {
        return row.Find(path).GetComponent<UITextField>().text;
    }

    static bool Shown(Transform row, string path)
    {
        return row.Find(path).gameObject.activeSelf;
    }

    static void Tap(string path)
    {
        // Calls the release handler directly, so a tap takes effect within the call with no frame
        // stepped.
        Find<UIButton>(Content + path).onReleaseEvent();
    }

    static List<Transform> Clones()
    {
        List<Transform> clones = new List<Transform>();
        // The flying coin icons are children of the popup itself, named after the prefab with the
        // Clone suffix; every other child is skipped.
        foreach (Transform child in Find("UI/SWMissionPopup").transform)
        {
            if (child.name == "coins(Clone)")
                clones.Add(child);
        }
        return clones;
    }

    [Fact]
    public void PopupShowsTheMainAndDailyMissionsFromTheSavedProgress()
    {
        PlayerPrefs.SetInt("mission_main_1_progress", 3);
        PlayerPrefs.SetInt("mission_daily_1_progress", 1);
        PlayerPrefs.SetInt("mission_daily_2_progress", 50);
        PlayerPrefs.SetInt("mission_daily_3_progress", 1);
        PlayerPrefs.SetInt("mission_daily_3_received", 1);
        Build();
        Transform main = Find(Content + "main/mission").transform;
        Assert.Equal("Finish 3 races", Text(main, "title"));
        Assert.Equal("3/3", Text(main, "bar/rateWord"));
        // The bar width is 75 times progress over target: 3/3 gives 75, and the daily 1/2 below
        // gives 37.5.
        Assert.Equal(75, main.Find("bar/rateBar/curRate").localScale.x);
        Assert.Equal("x1000", Text(main, "reward/Item1/number"));
        Assert.True(Shown(main, "reward/Item1/coins"));
        Assert.True(Shown(main, "reward/Item2/shiel"));
        Assert.True(Shown(main, "reward/Item3/trubo"));
        Assert.False(Shown(main, "reward/Item3/coins"));
        Assert.True(Shown(main, "buttons/buttonFinish"));
        Assert.False(Shown(main, "buttons/buttonUnfinish"));
        Assert.NotNull(Find(Content + "RemainingMain"));
        Assert.NotNull(Find(Content + "RemainingDaily"));
        // Only the main tab's content is found on open, and each tab switch below leaves just one
        // of the two findable.
        Assert.Null(Find(Content + "daily"));

        Tap("tabDaily");
        Assert.Null(Find(Content + "main"));
        Transform daily = Find(Content + "daily").transform;
        Assert.Equal("Play 2 races", Text(daily, "mission1/title"));
        Assert.Equal("1/2", Text(daily, "mission1/bar/rateWord"));
        Assert.Equal(37.5f, daily.Find("mission1/bar/rateBar/curRate").localScale.x);
        Assert.Equal("x300", Text(daily, "mission1/reward/number"));
        Assert.True(Shown(daily, "mission1/reward/coins"));
        Assert.True(Shown(daily, "mission1/buttons/buttonUnfinish"));
        Assert.True(Shown(daily, "mission2/buttons/buttonFinish"));
        // Mission 3 is saved as received, so its received button replaces the finish button even
        // though its progress reached the target.
        Assert.True(Shown(daily, "mission3/buttons/buttonReceived"));
        Assert.False(Shown(daily, "mission3/buttons/buttonFinish"));
        Assert.True(Shown(daily, "mission3/reward/diamond"));
        Assert.False(Shown(daily, "mission3/reward/coins"));

        Tap("tabMain");
        Assert.NotNull(Find(Content + "main"));
        Assert.Null(Find(Content + "daily"));
    }

    [Fact]
    public void CollectingAMainMissionPaysAtOnceFliesTheIconsAndGivesWayToTheNext()
    {
        PlayerPrefs.SetInt("mission_main_1_progress", 3);
        PlayerPrefs.SetInt("mission_daily_2_progress", 50);
        PlayerPrefs.SetInt("coins", 100);
        Build();
        // Puts key control on the level page first, so the later flag checks show that collecting
        // moves control to the popup frame.
        Controller_Select.Instance.GetSelectControl("storyLevel");
        UITextField coins = Find<UITextField>("UI/CurrencyBar/CoinsItem/ValueTextField");
        Assert.Equal("100", coins.text);

        Tap("main/mission/buttons/buttonFinish");
        // Coins are saved at once as 100 plus the award of 1000, while the bar text only counts
        // toward that total over the next frames.
        Assert.Equal(1100, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("props_PROTECT"));
        Assert.Equal(1, PlayerPrefs.GetInt("props_TURBO"));
        Assert.Equal(1, PlayerPrefs.GetInt("mission_main_1_received"));
        Assert.True(Find<Select>("PopupFrame").flag);
        Assert.False(Find<Select>("LevelFrame").flag);
        Assert.Equal(10, Clones().Count);

        Frames(5);
        Transform main = Find(Content + "main/mission").transform;
        Assert.Equal("Collect 10 stars", Text(main, "title"));
        Assert.Null(Find(Content + "RemainingMain"));
        Assert.InRange(int.Parse(coins.text), 101, 1099);
        Assert.True(Find<Animation>("UI/CurrencyBar/CoinsItem/GreenButtonSquare/coin").isPlaying);

        Tap("tabDaily");
        // This tap comes while the icons are still flying, so the test expects no payment and no
        // received mark.
        Tap("daily/mission2/buttons/buttonFinish");
        Assert.Equal(1100, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("mission_daily_2_received"));

        Frames(30);
        Assert.Equal("1100", coins.text);
        Assert.Equal(10, Clones().Count);
        // The last icon leaves first and has landed on the bar's coin.
        Assert.Equal(new Vector3(-4, 5, 0), Clones()[9].position);
        Frames(25);
        Assert.Empty(Clones());

        // By now 60 frames, 2 s, have passed since the collect and the icons are gone. The same
        // tap now pays 500, taking coins from 1100 to 1600.
        Tap("daily/mission2/buttons/buttonFinish");
        Assert.Equal(1600, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void CollectingAMainMissionOfPropsOnlyGrantsEachAndLeavesTheButtonsFree()
    {
        PlayerPrefs.SetInt("mission_main_1_progress", 3);
        PlayerPrefs.SetInt("mission_daily_2_progress", 50);
        Build();
        // getMission returns the mission object the popup reads, so changing its awards before the
        // tap changes what collecting grants.
        SuperWingsMissionManager.SuperWingsMission mission =
            SuperWingsMissionManager.Instance.getMission(SuperWingsMissionManager.swMissionCategory.main, 1);
        mission.awardType1 = SuperWingsMissionManager.swMissionAward.heart;
        mission.awardAmt1 = 2;
        mission.awardType2 = SuperWingsMissionManager.swMissionAward.props4_revive;
        try
        {
            // Award 1 becomes two hearts and award 2 a revive, while award 3 keeps its turbo. With
            // no coin award there are no icons and no coin payment, and the daily collect below
            // pays straight away.
            Tap("main/mission/buttons/buttonFinish");
            Assert.Equal(2, PlayerPrefs.GetInt("props_HEART"));
            Assert.Equal(1, PlayerPrefs.GetInt("props_REVIVE"));
            Assert.Equal(1, PlayerPrefs.GetInt("props_TURBO"));
            Assert.Equal(0, PlayerPrefs.GetInt("coins"));
            Assert.Empty(Clones());

            Tap("tabDaily");
            Tap("daily/mission2/buttons/buttonFinish");
            Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        }
        finally
        {
            // Puts back the values the other tests expect for this mission, 1000 coins and a
            // shield, even when an assertion above fails.
            mission.awardType1 = SuperWingsMissionManager.swMissionAward.coin;
            mission.awardAmt1 = 1000;
            mission.awardType2 = SuperWingsMissionManager.swMissionAward.props1_shield;
        }
    }

    [Fact]
    public void CollectingADailyMissionPaysItsAwardAndShowsItReceived()
    {
        PlayerPrefs.SetInt("mission_daily_3_progress", 1);
        PlayerPrefs.SetInt("diamonds", 7);
        Build();
        Tap("tabDaily");
        Tap("daily/mission3/buttons/buttonFinish");
        // Diamonds are saved at once as 7 plus 10. The bar shows 8 after five frames and reaches
        // 17 within thirty more.
        Assert.Equal(17, PlayerPrefs.GetInt("diamonds"));
        Frames(5);
        Transform row = Find(Content + "daily/mission3").transform;
        Assert.True(Shown(row, "buttons/buttonReceived"));
        Assert.False(Shown(row, "buttons/buttonFinish"));
        Assert.Null(Find(Content + "RemainingDaily"));
        UITextField diamonds = Find<UITextField>("UI/CurrencyBar/DiamondsItem/ValueTextField");
        Assert.Equal("8", diamonds.text);
        Frames(30);
        Assert.Equal("17", diamonds.text);
        Assert.Equal("0", Find<UITextField>("UI/CurrencyBar/CoinsItem/ValueTextField").text);
    }

    [Fact]
    public void MainRowRecentersForEmptyAwardsAndHidesOnceAllAreCollected()
    {
        PlayerPrefs.SetInt("mission_main_1_received", 1);
        Build();
        Transform reward = Find(Content + "main/mission/reward").transform;
        Assert.False(Shown(reward, "Item3"));
        // With mission 1 received, mission 2 has two awards, placed 2.4 apart around -0.6 at -1.8
        // and 0.6. A single award sits at -0.6.
        Assert.Equal(new Vector3(-1.8f, -1.3f, 0), reward.Find("Item1").localPosition);
        Assert.Equal(new Vector3(0.6f, -1.3f, 0), reward.Find("Item2").localPosition);
        Assert.True(Shown(reward, "Item1/diamond"));
        Assert.True(Shown(reward, "Item2/transf"));

        PlayerPrefs.SetInt("mission_main_2_received", 1);
        Engine.Clear();
        Build();
        reward = Find(Content + "main/mission/reward").transform;
        Assert.False(Shown(reward, "Item2"));
        Assert.False(Shown(reward, "Item3"));
        Assert.Equal(new Vector3(-0.6f, -1.3f, 0), reward.Find("Item1").localPosition);

        PlayerPrefs.SetInt("mission_main_3_received", 1);
        Engine.Clear();
        Build();
        // Once all three main missions are received, neither the row nor the remaining marker is
        // found.
        Assert.Null(Find(Content + "main/mission"));
        Assert.Null(Find(Content + "RemainingMain"));
    }
}
