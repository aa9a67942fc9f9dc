/*
 * Keeps two fixed static lists of missions, three main and three daily. Their progress and
 * collected flags live in PlayerPrefs, not in the objects. getMission selects a mission by a
 * one-based index and skips main missions already collected. The two reward checks build on it to
 * tell whether a reward is waiting. Because the lists are static, every instance of the component
 * sees the same missions.
 */
using UnityEngine;

/// <summary>
/// The missions: main ones in a chain, each shown once the one before it is collected, and three
/// daily ones. Progress and collection are saved as "mission_&lt;category&gt;_&lt;n&gt;_progress"
/// and "mission_&lt;category&gt;_&lt;n&gt;_received".
/// </summary>
public class SuperWingsMissionManager : MonoBehaviour
{
    public enum swMissionAward
    {
        coin,
        diamond,
        props1_shield,
        props2_turbo,
        props3_transf,
        props4_revive,
        props5_donnie,
        heart,
        empty
    }

    public enum swMissionCategory
    {
        main,
        daily
    }

    public class SuperWingsMission
    {
        public string description;
        public int counter;
        public swMissionAward awardType1;
        public swMissionAward awardType2;
        public swMissionAward awardType3;
        public int awardAmt1;
        public int awardAmt2;
        public int awardAmt3;
        /// <summary>
        /// Built once from the category and number, for example "mission_main_2", and shared by the
        /// progress and received keys.
        /// </summary>
        readonly string key;

        /// <summary>
        /// Award slots left out default to empty with an amount of 0, so a mission can carry one,
        /// two or three rewards.
        /// </summary>
        public SuperWingsMission(swMissionCategory category, int number, string description, int counter,
            swMissionAward awardType1, int awardAmt1,
            swMissionAward awardType2 = swMissionAward.empty, int awardAmt2 = 0,
            swMissionAward awardType3 = swMissionAward.empty, int awardAmt3 = 0)
        {
            key = "mission_" + category + "_" + number;
            this.description = description;
            this.counter = counter;
            this.awardType1 = awardType1;
            this.awardAmt1 = awardAmt1;
            this.awardType2 = awardType2;
            this.awardAmt2 = awardAmt2;
            this.awardType3 = awardType3;
            this.awardAmt3 = awardAmt3;
        }

        public int Progress
        {
            get { return PlayerPrefs.GetInt(key + "_progress", 0); }
        }

        public bool Done
        {
            // A mission is done once the saved progress reaches its counter. For example, "Finish
            // 3 races" is done at a progress of 3 or more.
            get { return Progress >= counter; }
        }

        public bool Received
        {
            get { return PlayerPrefs.GetInt(key + "_received", 0) == 1; }
            // Stores 1 or 0, and the getter treats only 1 as collected.
            set { PlayerPrefs.SetInt(key + "_received", value ? 1 : 0); }
        }
    }

    protected static SuperWingsMissionManager instance = null;

    protected static SuperWingsMission[] mainMissions = new SuperWingsMission[]
    {
        new SuperWingsMission(swMissionCategory.main, 1, "Finish 3 races", 3,
            swMissionAward.coin, 1000, swMissionAward.props1_shield, 1, swMissionAward.props2_turbo, 1),
        new SuperWingsMission(swMissionCategory.main, 2, "Collect 10 stars", 10,
            swMissionAward.diamond, 20, swMissionAward.props3_transf, 2),
        new SuperWingsMission(swMissionCategory.main, 3, "Defeat the boss", 1,
            swMissionAward.coin, 5000)
    };

    protected static SuperWingsMission[] dailyMissions = new SuperWingsMission[]
    {
        new SuperWingsMission(swMissionCategory.daily, 1, "Play 2 races", 2, swMissionAward.coin, 300),
        new SuperWingsMission(swMissionCategory.daily, 2, "Fire 50 bullets", 50, swMissionAward.coin, 500),
        new SuperWingsMission(swMissionCategory.daily, 3, "Use a turbo", 1, swMissionAward.diamond, 10)
    };

    public static SuperWingsMissionManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Main: the index-th main mission not yet received, since the main row has no received
    /// button. Daily: daily mission index. Null past the end.
    /// </summary>
    public SuperWingsMission getMission(swMissionCategory category, int index)
    {
        if (category == swMissionCategory.main)
        {
            foreach (SuperWingsMission mission in mainMissions)
            {
                // The index counts down only on missions not yet collected. With main mission 1
                // collected, index 1 returns mission 2. An index of zero or less never reaches
                // zero, so the result is null.
                if (!mission.Received && --index == 0)
                    return mission;
            }
            return null;
        }
        // Daily indices 1 to 3 map to array slots 0 to 2, and any other index gives null.
        return index >= 1 && index <= dailyMissions.Length ? dailyMissions[index - 1] : null;
    }

    public bool canReceiveRewardMain()
    {
        SuperWingsMission mission = getMission(swMissionCategory.main, 1);
        // Checks only the first uncollected main mission, and is false once all three have been
        // collected.
        return mission != null && mission.Done && !mission.Received;
    }

    public bool canReceiveRewardDaily()
    {
        // True as soon as any daily mission is done but not yet collected.
        foreach (SuperWingsMission mission in dailyMissions)
        {
            if (mission.Done && !mission.Received)
                return true;
        }
        return false;
    }
}
