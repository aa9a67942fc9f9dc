/*
 * Tests the controller's derived values: the daily sign-in streak and its gifts, and the selected
 * car's level, fuel, attack, upgrade price and model. It also covers boss attack per stage and
 * store checks on stages reached, cars owned and recommended packs. Most tests change saved values
 * after Build and read again, and the expected results show these are read from the save at call
 * time.
 */
using System;
using UnityEngine;
using Xunit;
using Award = SuperWingsMissionManager.swMissionAward;
using Car = OnTheRunGameplay.CarId;
using Env = OnTheRunEnvironment.Environments;
using Pack = ProductManager.ProductId;

public class SuperWingsControllerTests : SceneTest
{
    static SuperWingsController Controller
    {
        get { return SuperWingsController.Instance; }
    }

    /// <summary>
    /// Stores the last sign date as now minus the given days, in DateTime.ToString form, together
    /// with the streak count.
    /// </summary>
    static void Signed(int daysAgo, int days)
    {
        PlayerPrefs.SetString("sign_date", DateTime.Now.AddDays(-daysAgo).ToString());
        PlayerPrefs.SetInt("signed_days", days);
    }

    [Fact]
    public void SigningTheDayAfterExtendsTheStreakAndGivesThatDaysGifts()
    {
        Signed(1, 3);
        Build();
        // Signed yesterday with 3 days, so today would be day 4. After signing, the count is saved
        // as 4 with today's date, and SignedDays reads 0 because today is already signed.
        Assert.Equal(4, Controller.SignedDays);
        Controller.Sign();
        Assert.Equal(4, PlayerPrefs.GetInt("signed_days"));
        Assert.Equal(DateTime.Now.Date, Convert.ToDateTime(PlayerPrefs.GetString("sign_date")).Date);
        Assert.Equal(0, Controller.SignedDays);

        Assert.Equal(new[] { Award.props1_shield, Award.props2_turbo }, Controller.GiftTypeForSign(4));
        Assert.Equal(new[] { 1, 1 }, Controller.GiftAmtForSign(4));
        Assert.Equal(new[] { Award.coin }, Controller.GiftTypeForSign(1));
        Assert.Equal(new[] { 1000 }, Controller.GiftAmtForSign(1));
    }

    [Fact]
    public void StreakWrapsAfterSevenAndRestartsAfterASkippedDayOrOnFirstLaunch()
    {
        Build();
        Assert.Equal(1, Controller.SignedDays);
        // A streak of 7 wraps, so the next day counts as 1, not 8.
        Signed(1, 7);
        Assert.Equal(1, Controller.SignedDays);
        Controller.Sign();
        Assert.Equal(1, PlayerPrefs.GetInt("signed_days"));

        // A date three days back breaks the streak, so signing saves 1 again.
        Signed(3, 5);
        Assert.Equal(1, Controller.SignedDays);
        Controller.Sign();
        Assert.Equal(1, PlayerPrefs.GetInt("signed_days"));
    }

    [Fact]
    public void SigningAgainTheSameDayChangesNothing()
    {
        Signed(0, 5);
        Build();
        string date = PlayerPrefs.GetString("sign_date");
        Controller.Sign();
        Assert.Equal(5, PlayerPrefs.GetInt("signed_days"));
        Assert.Equal(date, PlayerPrefs.GetString("sign_date"));
        Assert.Equal(0, Controller.SignedDays);
    }

    [Fact]
    public void GiftsAreNullOutsideDaysOneToSevenAndDaySevenFollowsDonnie()
    {
        Build();
        foreach (int day in new[] { 0, 8 })
        {
            Assert.Null(Controller.GiftTypeForSign(day));
            Assert.Null(Controller.GiftAmtForSign(day));
        }
        Assert.Equal(new[] { Award.props5_donnie }, Controller.GiftTypeForSign(7));
        Assert.Equal(new[] { 1 }, Controller.GiftAmtForSign(7));
        PlayerPrefs.SetInt("donnie_owned", 1);
        // Once donnie is owned, the day 7 gift becomes 40 diamonds.
        Assert.Equal(new[] { Award.diamond }, Controller.GiftTypeForSign(7));
        Assert.Equal(new[] { 40 }, Controller.GiftAmtForSign(7));
    }

    [Fact]
    public void CarStatsFollowTheSavedCarAndItsLevel()
    {
        // Saved car 2 reads donnie_level, so level 6 sets the stats.
        PlayerPrefs.SetInt("selcat", 2);
        PlayerPrefs.SetInt("donnie_level", 6);
        Build();
        Assert.Equal(6, Controller.PlayerLevel);
        // Both values use a factor of 3 at level 6: fuel is 26.5 + 1.95 = 28.45 and attack is (12
        // + 12) / 5 = 4.8.
        Assert.Equal(26.5f + 3 * 0.65f, Controller.PlayerFuel, 4);
        Assert.Equal((12f + 3 * 4f) / 5, Controller.PlayerAttack, 4);
        Assert.Equal(new[] { 2, 15 }, Controller.PlayerUpgradePrice);
        Assert.Equal("Player_SW_DONNIE1", Controller.PlayerModelName);
        Assert.Equal(new[] { 0f, 1f, 3f, 0f }, Controller.BossAttack);
    }

    [Fact]
    public void UpgradePriceByTierAndPricingUpToTheTopLevel()
    {
        Build();
        // With no car saved, the price follows jett_level.
        PlayerPrefs.SetInt("jett_level", 3);
        // At level 3 the default price is 700 + 1800 = 2500 and the low price is 1500. Level 7
        // moves to the second tier, 9 by default and 4 when low, and level 10 gives tier 0 with
        // 99999999.
        Assert.Equal(new[] { 1, 700 + 3 * 600 }, Controller.PlayerUpgradePrice);
        OnTheRunDataLoader.Instance.priceType = "low";
        Assert.Equal(new[] { 1, 1500 }, Controller.PlayerUpgradePrice);
        PlayerPrefs.SetInt("jett_level", 7);
        Assert.Equal(new[] { 2, 4 }, Controller.PlayerUpgradePrice);
        OnTheRunDataLoader.Instance.priceType = "default";
        Assert.Equal(new[] { 2, 9 }, Controller.PlayerUpgradePrice);
        PlayerPrefs.SetInt("jett_level", 10);
        Assert.Equal(new[] { 0, 99999999 }, Controller.PlayerUpgradePrice);
    }

    [Fact]
    public void BossAttackOnlyOnTheBossStages()
    {
        Build();
        OnTheRunEnvironment environment = OnTheRunGameplay.Instance.GetComponent<OnTheRunEnvironment>();
        environment.currentEnvironment = Env.USA4;
        Assert.Equal(new[] { 1f, 2f, 5f, 8f }, Controller.BossAttack);
        environment.currentEnvironment = Env.Asia4;
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, Controller.BossAttack);
    }

    [Fact]
    public void StoreFollowsTheStagesReachedAndTheCarsOwned()
    {
        Build();
        Assert.Equal(Env.Europe1, Controller.PlayerMaxEnviroment);
        // Three stars on stage 10 and one on stage 11 lift the furthest stage from Europe1 to
        // Europe2.
        PlayerPrefs.SetInt("LevelStars_10", 3);
        PlayerPrefs.SetInt("LevelStars_11", 1);
        Assert.Equal(Env.Europe2, Controller.PlayerMaxEnviroment);

        // Dizzy has no diamond stage and returns None, while donnie returns Europe2.
        Assert.Equal(Env.None, Controller.CanByThisCharacterUseDiamonds(Car.dizzy));
        Assert.Equal(Env.Europe2, Controller.CanByThisCharacterUseDiamonds(Car.donnie));
        Assert.True(Controller.CanByThisCharacterUseRMB(Car.albert));
        Assert.False(Controller.CanByThisCharacterUseRMB(Car.bello));
        // Dizzy can be bought with money only until dizzy_owned is saved.
        Assert.True(Controller.CanByThisCharacterUseRMB(Car.dizzy));
        PlayerPrefs.SetInt("dizzy_owned", 1);
        Assert.False(Controller.CanByThisCharacterUseRMB(Car.dizzy));

        Assert.Equal(Pack.diamond2, Controller.GetRecommandPack());
        Assert.True(Controller.hasNewPackageRecommand());
        // Owning jerome drops the recommendation from diamond2 to diamond1 and clears the new-pack
        // flag.
        PlayerPrefs.SetInt("jerome_owned", 1);
        Assert.Equal(Pack.diamond1, Controller.GetRecommandPack());
        Assert.False(Controller.hasNewPackageRecommand());
    }

    [Fact]
    public void RecommendedPackByRegionWithBossStagesInTheNextOne()
    {
        Build();
        // Europe4 shares Asia1's pack, diamond3, and Asia4 shares the next region's, diamond4.
        // Owning paul drops USA1 to diamond1.
        Assert.Equal(Pack.diamond3, Controller.GetRecommandPack(Env.Europe4));
        Assert.Equal(Pack.diamond3, Controller.GetRecommandPack(Env.Asia1));
        Assert.Equal(Pack.diamond4, Controller.GetRecommandPack(Env.Asia4));
        Assert.Equal(Pack.diamond4, Controller.GetRecommandPack(Env.NY1));
        Assert.Equal(Pack.diamond4, Controller.GetRecommandPack(Env.USA1));
        PlayerPrefs.SetInt("paul_owned", 1);
        Assert.Equal(Pack.diamond1, Controller.GetRecommandPack(Env.USA1));
    }
}
