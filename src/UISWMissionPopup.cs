/*
 * Shows a popup with one main mission and up to three daily missions from SuperWingsMissionManager
 * in two tabs, and pays out rewards when a collect button is tapped. OnEnable, and every Update
 * frame during a fly-in, rebuild the panels through ResetMission. That call fills each panel's
 * text, progress bar, reward icons and button state, and toggles the two red-point markers. A
 * collect tap marks the mission received and credits props through PropsManager and coins or
 * diamonds through PlayerPersistentData at once; for currency it also clones the reward icon into
 * hidden copies. Update then releases one copy every 0.1 seconds toward the currency bar while
 * counting its text up, and StartDestory removes the copies and unlocks the buttons, with
 * buttonControl, animationStart and the icon arrays carrying this state between those calls.
 */
#pragma warning disable 0108
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;			//get Enum

using CodeTitans.JSon;


[AddComponentMenu("OnTheRun/UI/UISWMissionPopup")]
public class UISWMissionPopup : MonoBehaviour
{
    /// <summary>
    /// Panel references found by path in Awake; each path must exist under this object, since
    /// .gameObject on a missing child's null Transform throws.
    /// </summary>
    GameObject mainPanel;
    GameObject dailyPanel;
    GameObject mainMissionPanel;
    GameObject dailyMissionPanel1;
    GameObject dailyMissionPanel2;
    GameObject dailyMissionPanel3;
    /// <summary>
    /// Fetched anew by ResetMission; null means the manager returned no mission for that slot, and
    /// its panel is hidden. Signal_MissionReceive passes these to the receive methods.
    /// </summary>
    SuperWingsMissionManager.SuperWingsMission mainMission = null;
    SuperWingsMissionManager.SuperWingsMission dailyMission1 = null;
    SuperWingsMissionManager.SuperWingsMission dailyMission2 = null;
    SuperWingsMissionManager.SuperWingsMission dailyMission3 = null;

    /// <summary>
    /// Hidden clones of the reward icon for the fly-in, one array per currency; null when no fly-in
    /// is pending, which the creatPresentIcon methods and OnEnable both test.
    /// </summary>
    GameObject[] presentIconCoin;
    GameObject[] presentIconDiamond;
    /// <summary>
    /// True from clone creation until Update has released every clone; while true, Update redraws
    /// the panels and animates.
    /// </summary>
    bool animationStart = false;

    /// <summary>
    /// Accumulates master frame time; each 0.1 s step releases one clone.
    /// </summary>
    protected float timer = 0.0f;
    /// <summary>
    /// Number of clones made per currency, and also the divisor for counting up the text: 10 clones
    /// at 0.1 s steps make about one second of fly-in.
    /// </summary>
    int iconSize = 10;
    /// <summary>
    /// Countdown shared by both clone arrays: Update shows element iconCount-1 of each non-null
    /// array, so coin and diamond clones fly together, and the fly-in ends at zero.
    /// </summary>
    int iconCount = 0;

    Transform currencyFuelIcon;
    Transform currencyCoinIcon;
    Transform currencyDiamondIcon;
    UITextField currencyFuelText;
    UITextField currencyCoinText;
    UITextField currencyDiamondText;

    UIRoot m_pUIRoot;
    Transform flyPositionDiamond;
    Transform flyPositionCoin;
    /// <summary>
    /// Amount and type that the Update count-up uses; set by the receive methods before Update
    /// runs.
    /// </summary>
    int awardAmt;
    SuperWingsMissionManager.swMissionAward awardType;

    GameObject redPointMain;
    GameObject redPointDaily;
    /// <summary>
    /// Reward slot roots of the main mission, assigned in the inspector; ResetMainMissionContent
    /// hides and moves them by how many awards the mission has.
    /// </summary>
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;

    /// <summary>
    /// Caches panel and currency-bar references once; OnEnable and everything after it rely on
    /// these, so Awake must find every path.
    /// </summary>
    void Awake()
    {
        mainPanel = gameObject.transform.FindChild("content/main").gameObject;
        dailyPanel = gameObject.transform.FindChild("content/daily").gameObject;

        mainMissionPanel = mainPanel.transform.FindChild("mission").gameObject;
        dailyMissionPanel1 = dailyPanel.transform.FindChild("mission1").gameObject;
        dailyMissionPanel2 = dailyPanel.transform.FindChild("mission2").gameObject;
        dailyMissionPanel3 = dailyPanel.transform.FindChild("mission3").gameObject;


        // The coin and diamond text fields and icons belong to the shared UIRoot currency bar, not
        // to this popup; Update writes into them and plays their Animation during a fly-in.
        m_pUIRoot = Manager<UIRoot>.Get();
        currencyCoinText = m_pUIRoot.transform.FindChild ("CurrencyBar/CoinsItem/ValueTextField").gameObject.GetComponent<UITextField> ();
		currencyDiamondText = m_pUIRoot.transform.FindChild ("CurrencyBar/DiamondsItem/ValueTextField").gameObject.GetComponent<UITextField> ();
		currencyCoinIcon = m_pUIRoot.transform.FindChild ("CurrencyBar/CoinsItem/GreenButtonSquare/coin");
		currencyDiamondIcon = m_pUIRoot.transform.FindChild ("CurrencyBar/DiamondsItem/GreenButtonSquare/diamond");

        redPointMain = gameObject.transform.Find("content/RemainingMain").gameObject;
        redPointDaily = gameObject.transform.Find("content/RemainingDaily").gameObject;
    }


    void Start()
    {}


    /// <summary>
    /// Each opening rebuilds the mission views and shows the main tab first.
    /// </summary>
    void OnEnable()
    {
        ResetMission();
        mainPanel.SetActive(true);
        dailyPanel.SetActive(false);

        // Reopening the popup unlocks the collect buttons once no icons are left. A fly-in cut
        // short goes on in Update; a destroy wait cut short starts again here.
        buttonControl = presentIconCoin == null && presentIconDiamond == null;
        if (!buttonControl && !animationStart) destoryClon();
    }

    /// <summary>
    /// Fetches main slot 1 and daily slots 1 to 3, redraws the four panels, then shows a red point
    /// per tab when canReceiveRewardMain or canReceiveRewardDaily is true. It runs from OnEnable
    /// and from each Update frame while animationStart is true, so a panel whose reward was just
    /// taken switches to its new state during the fly-in.
    /// </summary>
    void ResetMission()
    {
        mainMission = SuperWingsMissionManager.Instance.getMission(SuperWingsMissionManager.swMissionCategory.main, 1);
        dailyMission1 = SuperWingsMissionManager.Instance.getMission(SuperWingsMissionManager.swMissionCategory.daily, 1);
        dailyMission2 = SuperWingsMissionManager.Instance.getMission(SuperWingsMissionManager.swMissionCategory.daily, 2);
        dailyMission3 = SuperWingsMissionManager.Instance.getMission(SuperWingsMissionManager.swMissionCategory.daily, 3);

        ResetMainMissionContent(mainMission, mainMissionPanel);
        ResetMissionContent(dailyMission1, dailyMissionPanel1);
        ResetMissionContent(dailyMission2, dailyMissionPanel2);
        ResetMissionContent(dailyMission3, dailyMissionPanel3);

        if (SuperWingsMissionManager.Instance.canReceiveRewardMain())
        {
            redPointMain.SetActive(true);
        }
        else
        {
            redPointMain.SetActive(false);
        }

        if (SuperWingsMissionManager.Instance.canReceiveRewardDaily())
        {
            redPointDaily.SetActive(true);
        }
        else
        {
            redPointDaily.SetActive(false);
        }

    }

    /// <summary>
    /// Redraws one daily panel from its mission; a null mission hides the panel and touches nothing
    /// else. Only award slot 1 is shown, as a coin or diamond icon with an "x" amount.
    /// </summary>
    void ResetMissionContent(SuperWingsMissionManager.SuperWingsMission mission, GameObject missionPanel)
    {
        if (mission == null)
        {
            missionPanel.SetActive(false);
            return;
        }

        missionPanel.SetActive(true);

        Transform buttonDone = missionPanel.transform.FindChild("buttons/buttonFinish");
        Transform buttonReceived = missionPanel.transform.FindChild("buttons/buttonReceived");
        Transform buttonUndone = missionPanel.transform.FindChild("buttons/buttonUnfinish");
        Transform coin = missionPanel.transform.FindChild("reward/coins");
        Transform diamond = missionPanel.transform.FindChild("reward/diamond");
        Transform number = missionPanel.transform.FindChild("reward/number");
        Transform rate = missionPanel.transform.FindChild("bar/rateWord");
        Transform currentRateBar = missionPanel.transform.FindChild("bar/rateBar/curRate");
        Transform description = missionPanel.transform.FindChild("title");

        description.GetComponent<UITextField>().text = mission.description;
        number.GetComponent<UITextField>().text = "x" + mission.awardAmt1;
        rate.GetComponent<UITextField>().text = mission.Progress + "/" + mission.counter;
        // The bar's x scale is 75 times progress over counter, with y kept; progress 3 of counter
        // 4 gives 75 * 0.75 = 56.25. The float cast prevents integer division, which would give 0
        // until the mission is complete.
        currentRateBar.localScale = new Vector3(75 * (float)mission.Progress / mission.counter, currentRateBar.localScale.y);

        // Award types other than coin or diamond leave both icons as they were.
        if (mission.awardType1 == SuperWingsMissionManager.swMissionAward.coin)
        {
            coin.gameObject.SetActive(true);
            diamond.gameObject.SetActive(false);
        }
        else if (mission.awardType1 == SuperWingsMissionManager.swMissionAward.diamond)
        {
            coin.gameObject.SetActive(false);
            diamond.gameObject.SetActive(true);
        }

        // Exactly one button is shown, tested in the order received, done, not done, so a mission
        // that is both done and received shows the received button.
        if (mission.Received)
        {
            buttonReceived.gameObject.SetActive(true);
            buttonDone.gameObject.SetActive(false);
            buttonUndone.gameObject.SetActive(false);
        }
        else if (mission.Done)
        {
            buttonReceived.gameObject.SetActive(false);
            buttonDone.gameObject.SetActive(true);
            buttonUndone.gameObject.SetActive(false);
        }
        else
        {
            buttonReceived.gameObject.SetActive(false);
            buttonDone.gameObject.SetActive(false);
            buttonUndone.gameObject.SetActive(true);
        }

        //AIW-597 for red point
        //check reward and redpoint
        Manager<UIManager>.Get().ActivePage.BroadcastMessage("ResetRedPoint", SendMessageOptions.DontRequireReceiver);//(ResetRedPoint need SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Redraws the main panel, whose three award slots under reward/Item1, Item2 and Item3 each
    /// hold coin, diamond and five prop icons, and which has only finish and unfinish buttons. A
    /// null mission hides the panel.
    /// </summary>
    void ResetMainMissionContent(SuperWingsMissionManager.SuperWingsMission mission, GameObject missionPanel)
    {
        if (mission == null)
        {
            missionPanel.SetActive(false);
            return;
        }

        missionPanel.SetActive(true);

        Transform buttonDone = missionPanel.transform.FindChild("buttons/buttonFinish");
        Transform buttonUndone = missionPanel.transform.FindChild("buttons/buttonUnfinish");

        //item 1
        Transform coin1 = missionPanel.transform.FindChild("reward/Item1/coins");
        Transform diamond1 = missionPanel.transform.FindChild("reward/Item1/diamond");
        Transform prop1_1 = missionPanel.transform.FindChild("reward/Item1/trubo");
        Transform prop1_2 = missionPanel.transform.FindChild("reward/Item1/transf");
        Transform prop1_3 = missionPanel.transform.FindChild("reward/Item1/shiel");
        Transform prop1_4 = missionPanel.transform.FindChild("reward/Item1/heart");
        Transform prop1_5 = missionPanel.transform.FindChild("reward/Item1/revive");
        Transform number1 = missionPanel.transform.FindChild("reward/Item1/number");

        //item 2
        Transform coin2 = missionPanel.transform.FindChild("reward/Item2/coins");
        Transform diamond2 = missionPanel.transform.FindChild("reward/Item2/diamond");
        Transform prop2_1 = missionPanel.transform.FindChild("reward/Item2/trubo");
        Transform prop2_2 = missionPanel.transform.FindChild("reward/Item2/transf");
        Transform prop2_3 = missionPanel.transform.FindChild("reward/Item2/shiel");
        Transform prop2_4 = missionPanel.transform.FindChild("reward/Item2/heart");
        Transform prop2_5 = missionPanel.transform.FindChild("reward/Item2/revive");
        Transform number2 = missionPanel.transform.FindChild("reward/Item2/number");

        //item 3
        Transform coin3 = missionPanel.transform.FindChild("reward/Item3/coins");
        Transform diamond3 = missionPanel.transform.FindChild("reward/Item3/diamond");
        Transform prop3_1 = missionPanel.transform.FindChild("reward/Item3/trubo");
        Transform prop3_2 = missionPanel.transform.FindChild("reward/Item3/transf");
        Transform prop3_3 = missionPanel.transform.FindChild("reward/Item3/shiel");
        Transform prop3_4 = missionPanel.transform.FindChild("reward/Item3/heart");
        Transform prop3_5 = missionPanel.transform.FindChild("reward/Item3/revive");
        Transform number3 = missionPanel.transform.FindChild("reward/Item3/number");

        Transform rate = missionPanel.transform.FindChild("bar/rateWord");
        Transform currentRateBar = missionPanel.transform.FindChild("bar/rateBar/curRate");
        Transform description = missionPanel.transform.FindChild("title");

        description.GetComponent<UITextField>().text = mission.description;
        number1.GetComponent<UITextField>().text = "x" + mission.awardAmt1;
        number2.GetComponent<UITextField>().text = "x" + mission.awardAmt2;
        number3.GetComponent<UITextField>().text = "x" + mission.awardAmt3;

        rate.GetComponent<UITextField>().text = mission.Progress + "/" + mission.counter;

        currentRateBar.localScale = new Vector3(75 * (float)mission.Progress / mission.counter, currentRateBar.localScale.y);

        // Slot 3 is laid out before slot 2 so that, when both are empty, the slot 2 branch's item1
        // position (-0.6, centred alone) overrides the -1.8 set here for a two-slot row.
        if (mission.awardType3 == SuperWingsMissionManager.swMissionAward.empty)
        {
            item3.SetActive(false);
            item2.transform.localPosition = new Vector3(0.6f, -1.3f, 0);
            item1.transform.localPosition = new Vector3(-1.8f, -1.3f, 0);
        }
        else
        {
            item3.SetActive(true);

            // For a non-empty slot, only the icon matching the award type is shown and the other
            // six are hidden; a type not listed leaves all seven as they were.
            if (mission.awardType3 == SuperWingsMissionManager.swMissionAward.coin)
            {
                coin3.gameObject.SetActive(true);
                diamond3.gameObject.SetActive(false);
                prop3_1.gameObject.SetActive(false);
                prop3_2.gameObject.SetActive(false);
                prop3_3.gameObject.SetActive(false);
                prop3_4.gameObject.SetActive(false);
                prop3_5.gameObject.SetActive(false);
            }
            else if (mission.awardType3 == SuperWingsMissionManager.swMissionAward.diamond)
            {
                coin3.gameObject.SetActive(false);
                diamond3.gameObject.SetActive(true);
                prop3_1.gameObject.SetActive(false);
                prop3_2.gameObject.SetActive(false);
                prop3_3.gameObject.SetActive(false);
                prop3_4.gameObject.SetActive(false);
                prop3_5.gameObject.SetActive(false);
            }
            else if (mission.awardType3 == SuperWingsMissionManager.swMissionAward.props2_turbo)
            {
                coin3.gameObject.SetActive(false);
                diamond3.gameObject.SetActive(false);
                prop3_1.gameObject.SetActive(true);
                prop3_2.gameObject.SetActive(false);
                prop3_3.gameObject.SetActive(false);
                prop3_4.gameObject.SetActive(false);
                prop3_5.gameObject.SetActive(false);
            }
            else if (mission.awardType3 == SuperWingsMissionManager.swMissionAward.props3_transf)
            {
                coin3.gameObject.SetActive(false);
                diamond3.gameObject.SetActive(false);
                prop3_1.gameObject.SetActive(false);
                prop3_2.gameObject.SetActive(true);
                prop3_3.gameObject.SetActive(false);
                prop3_4.gameObject.SetActive(false);
                prop3_5.gameObject.SetActive(false);
            }
            else if (mission.awardType3 == SuperWingsMissionManager.swMissionAward.props1_shield)
            {
                coin3.gameObject.SetActive(false);
                diamond3.gameObject.SetActive(false);
                prop3_1.gameObject.SetActive(false);
                prop3_2.gameObject.SetActive(false);
                prop3_3.gameObject.SetActive(true);
                prop3_4.gameObject.SetActive(false);
                prop3_5.gameObject.SetActive(false);
            }
            else if (mission.awardType3 == SuperWingsMissionManager.swMissionAward.heart)
            {
                coin3.gameObject.SetActive(false);
                diamond3.gameObject.SetActive(false);
                prop3_1.gameObject.SetActive(false);
                prop3_2.gameObject.SetActive(false);
                prop3_3.gameObject.SetActive(false);
                prop3_4.gameObject.SetActive(true);
                prop3_5.gameObject.SetActive(false);
            }
            else if (mission.awardType3 == SuperWingsMissionManager.swMissionAward.props4_revive)
            {
                coin3.gameObject.SetActive(false);
                diamond3.gameObject.SetActive(false);
                prop3_1.gameObject.SetActive(false);
                prop3_2.gameObject.SetActive(false);
                prop3_3.gameObject.SetActive(false);
                prop3_4.gameObject.SetActive(false);
                prop3_5.gameObject.SetActive(true);
            }
        }

        if (mission.awardType2 == SuperWingsMissionManager.swMissionAward.empty)
        {
            item2.SetActive(false);
            item1.transform.localPosition = new Vector3(-0.6f, -1.3f, 0);
        }
        else
        {
            item2.SetActive(true);

            if (mission.awardType2 == SuperWingsMissionManager.swMissionAward.coin)
            {
                coin2.gameObject.SetActive(true);
                diamond2.gameObject.SetActive(false);
                prop2_1.gameObject.SetActive(false);
                prop2_2.gameObject.SetActive(false);
                prop2_3.gameObject.SetActive(false);
                prop2_4.gameObject.SetActive(false);
                prop2_5.gameObject.SetActive(false);
            }
            else if (mission.awardType2 == SuperWingsMissionManager.swMissionAward.diamond)
            {
                coin2.gameObject.SetActive(false);
                diamond2.gameObject.SetActive(true);
                prop2_1.gameObject.SetActive(false);
                prop2_2.gameObject.SetActive(false);
                prop2_3.gameObject.SetActive(false);
                prop2_4.gameObject.SetActive(false);
                prop2_5.gameObject.SetActive(false);
            }
            else if (mission.awardType2 == SuperWingsMissionManager.swMissionAward.props2_turbo)
            {
                coin2.gameObject.SetActive(false);
                diamond2.gameObject.SetActive(false);
                prop2_1.gameObject.SetActive(true);
                prop2_2.gameObject.SetActive(false);
                prop2_3.gameObject.SetActive(false);
                prop2_4.gameObject.SetActive(false);
                prop2_5.gameObject.SetActive(false);
            }
            else if (mission.awardType2 == SuperWingsMissionManager.swMissionAward.props3_transf)
            {
                coin2.gameObject.SetActive(false);
                diamond2.gameObject.SetActive(false);
                prop2_1.gameObject.SetActive(false);
                prop2_2.gameObject.SetActive(true);
                prop2_3.gameObject.SetActive(false);
                prop2_4.gameObject.SetActive(false);
                prop2_5.gameObject.SetActive(false);
            }
            else if (mission.awardType2 == SuperWingsMissionManager.swMissionAward.props1_shield)
            {
                coin2.gameObject.SetActive(false);
                diamond2.gameObject.SetActive(false);
                prop2_1.gameObject.SetActive(false);
                prop2_2.gameObject.SetActive(false);
                prop2_3.gameObject.SetActive(true);
                prop2_4.gameObject.SetActive(false);
                prop2_5.gameObject.SetActive(false);
            }
            else if (mission.awardType2 == SuperWingsMissionManager.swMissionAward.heart)
            {
                coin2.gameObject.SetActive(false);
                diamond2.gameObject.SetActive(false);
                prop2_1.gameObject.SetActive(false);
                prop2_2.gameObject.SetActive(false);
                prop2_3.gameObject.SetActive(false);
                prop2_4.gameObject.SetActive(true);
                prop2_5.gameObject.SetActive(false);
            }
            else if (mission.awardType2 == SuperWingsMissionManager.swMissionAward.props4_revive)
            {
                coin2.gameObject.SetActive(false);
                diamond2.gameObject.SetActive(false);
                prop2_1.gameObject.SetActive(false);
                prop2_2.gameObject.SetActive(false);
                prop2_3.gameObject.SetActive(false);
                prop2_4.gameObject.SetActive(false);
                prop2_5.gameObject.SetActive(true);
            }
        }

        // Slot 1 has no empty branch and is never hidden here; an empty or unlisted type leaves
        // its icons unchanged.
        if (mission.awardType1 == SuperWingsMissionManager.swMissionAward.coin)
        {
            coin1.gameObject.SetActive(true);
            diamond1.gameObject.SetActive(false);
            prop1_1.gameObject.SetActive(false);
            prop1_2.gameObject.SetActive(false);
            prop1_3.gameObject.SetActive(false);
            prop1_4.gameObject.SetActive(false);
            prop1_5.gameObject.SetActive(false);
        }
        else if (mission.awardType1 == SuperWingsMissionManager.swMissionAward.diamond)
        {
            coin1.gameObject.SetActive(false);
            diamond1.gameObject.SetActive(true);
            prop1_1.gameObject.SetActive(false);
            prop1_2.gameObject.SetActive(false);
            prop1_3.gameObject.SetActive(false);
            prop1_4.gameObject.SetActive(false);
            prop1_5.gameObject.SetActive(false);

        }
        else if (mission.awardType1 == SuperWingsMissionManager.swMissionAward.props2_turbo)
        {
            coin1.gameObject.SetActive(false);
            diamond1.gameObject.SetActive(false);
            prop1_1.gameObject.SetActive(true);
            prop1_2.gameObject.SetActive(false);
            prop1_3.gameObject.SetActive(false);
            prop1_4.gameObject.SetActive(false);
            prop1_5.gameObject.SetActive(false);
        }
        else if (mission.awardType1 == SuperWingsMissionManager.swMissionAward.props3_transf)
        {
            coin1.gameObject.SetActive(false);
            diamond1.gameObject.SetActive(false);
            prop1_1.gameObject.SetActive(false);
            prop1_2.gameObject.SetActive(true);
            prop1_3.gameObject.SetActive(false);
            prop1_4.gameObject.SetActive(false);
            prop1_5.gameObject.SetActive(false);
            
        }
        else if (mission.awardType1 == SuperWingsMissionManager.swMissionAward.props1_shield)
        {
            coin1.gameObject.SetActive(false);
            diamond1.gameObject.SetActive(false);
            prop1_1.gameObject.SetActive(false);
            prop1_2.gameObject.SetActive(false);
            prop1_3.gameObject.SetActive(true);
            prop1_4.gameObject.SetActive(false);
            prop1_5.gameObject.SetActive(false);
        }
        else if (mission.awardType1 == SuperWingsMissionManager.swMissionAward.heart)
        {
            coin1.gameObject.SetActive(false);
            diamond1.gameObject.SetActive(false);
            prop1_1.gameObject.SetActive(false);
            prop1_2.gameObject.SetActive(false);
            prop1_3.gameObject.SetActive(false);
            prop1_4.gameObject.SetActive(true);
            prop1_5.gameObject.SetActive(false);
        }
        else if (mission.awardType1 == SuperWingsMissionManager.swMissionAward.props4_revive)
        {
            coin1.gameObject.SetActive(false);
            diamond1.gameObject.SetActive(false);
            prop1_1.gameObject.SetActive(false);
            prop1_2.gameObject.SetActive(false);
            prop1_3.gameObject.SetActive(false);
            prop1_4.gameObject.SetActive(false);
            prop1_5.gameObject.SetActive(true);
        }
        // The main panel draws no received state, only done or not done.
        if (mission.Done)
        {
            buttonDone.gameObject.SetActive(true);
            buttonUndone.gameObject.SetActive(false);
        }
        else
        {
            buttonDone.gameObject.SetActive(false);
            buttonUndone.gameObject.SetActive(true);
        }

        //AIW-597 for red point
        //check reward and redpoint
        Manager<UIManager>.Get().ActivePage.BroadcastMessage("ResetRedPoint", SendMessageOptions.DontRequireReceiver);//(ResetRedPoint need SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Tab handlers; exactly one of the two panels is active afterwards, matching the state
    /// OnEnable sets.
    /// </summary>
    void Signal_OnMainPanelButtonRelease(UIButton button)
    {
        OnTheRunInterfaceSounds.Instance.SendMessage("PlayGeneralInterfaceSound", OnTheRunInterfaceSounds.InterfaceSoundsType.Click ); // Click sound
        mainPanel.SetActive(true);
        dailyPanel.SetActive(false);
    }

    void Signal_OnDailyPanelButtonRelease(UIButton button)
    {
        OnTheRunInterfaceSounds.Instance.SendMessage("PlayGeneralInterfaceSound", OnTheRunInterfaceSounds.InterfaceSoundsType.Click); // Click sound
        mainPanel.SetActive(false);
        dailyPanel.SetActive(true);
    }

    /// <summary>
    /// False while a payout or its fly-in is in progress; Signal_MissionReceive ignores taps then.
    /// </summary>
    bool buttonControl = true;

    void Signal_MissionReceive(UIButton button)
    {
        // buttonControl blocks repeated taps until the fly-in finishes, or at once when no fly-in
        // starts. OnEnable also clears the block when the popup is reopened with no icons left.
        if (!buttonControl) return;

        OnTheRunInterfaceSounds.Instance.SendMessage("PlayGeneralInterfaceSound", OnTheRunInterfaceSounds.InterfaceSoundsType.Click); // Click sound
        buttonControl = false;
        // The collect button sits at mission/buttons/button, so its grandparent is the mission
        // panel, whose name picks the mission below.
        GameObject buttonParent = button.transform.parent.parent.gameObject;
        string missionName = buttonParent.transform.name;

        // A name matching no case receives nothing, and the next line lifts the block again
        // because no fly-in started.
        switch (missionName)
        {
            case "mission":
                ReceivePresentMain(mainMission, buttonParent);
                break;
            case "mission1":
                ReceivePresentDaily(dailyMission1, buttonParent);
                break;
            case "mission2":
                ReceivePresentDaily(dailyMission2, buttonParent);
                break;
            case "mission3":
                ReceivePresentDaily(dailyMission3, buttonParent);
                break;
        }
        // Props-only rewards start no fly-in, so the buttons unlock at once; otherwise
        // StartDestory unlocks them.
        if (!animationStart) buttonControl = true;



		Controller_Select.Instance.GetSelectControl( "SWMissionPopup" );
    }

    /// <summary>
    /// Marks the main mission received, then grants its three slots in order. Coin and diamond
    /// slots go through ReceiveItemCoinOrDiamond with that slot's icon as the clone source; every
    /// other type, empty included, goes to ReceiveItem, which adds nothing for empty.
    /// </summary>
    void ReceivePresentMain(SuperWingsMissionManager.SuperWingsMission mission, GameObject missionPanel)
    {
        // Received is set before any grant, and ResetMission on the following Update frames
        // redraws the panels from it.
        mission.Received = true;
        if (mission.awardType1 == SuperWingsMissionManager.swMissionAward.coin)
        {
            ReceiveItemCoinOrDiamond(mission.awardType1, missionPanel.transform.FindChild("reward/Item1/coins").gameObject, mission.awardAmt1);
        }
        else if (mission.awardType1 == SuperWingsMissionManager.swMissionAward.diamond)
        {
            ReceiveItemCoinOrDiamond(mission.awardType1, missionPanel.transform.FindChild("reward/Item1/diamond").gameObject, mission.awardAmt1);
        }
        else
        {
            ReceiveItem(mission.awardType1, mission.awardAmt1);
        }

        if (mission.awardType2 == SuperWingsMissionManager.swMissionAward.coin)
        {
            ReceiveItemCoinOrDiamond(mission.awardType2, missionPanel.transform.FindChild("reward/Item2/coins").gameObject, mission.awardAmt2);
        }
        else if (mission.awardType2 == SuperWingsMissionManager.swMissionAward.diamond)
        {
            ReceiveItemCoinOrDiamond(mission.awardType2, missionPanel.transform.FindChild("reward/Item2/diamond").gameObject, mission.awardAmt2);
        }
        else
        {
            ReceiveItem(mission.awardType2, mission.awardAmt2);
        }

        if (mission.awardType3 == SuperWingsMissionManager.swMissionAward.coin)
        {
            ReceiveItemCoinOrDiamond(mission.awardType3, missionPanel.transform.FindChild("reward/Item3/coins").gameObject, mission.awardAmt3);
        }
        else if (mission.awardType3 == SuperWingsMissionManager.swMissionAward.diamond)
        {
            ReceiveItemCoinOrDiamond(mission.awardType3, missionPanel.transform.FindChild("reward/Item3/diamond").gameObject, mission.awardAmt3);
        }
        else
        {
            ReceiveItem(mission.awardType3, mission.awardAmt3);
        }
    }

    /// <summary>
    /// Credits the currency at once, so the stored total is right even if the fly-in is cut short;
    /// the clones and count-up are only for show. Each call overwrites the shared awardType and
    /// awardAmt: coin 100 followed by diamond 5 leaves diamond and 5, and the coin text jumps to
    /// its stored total when Update ends the fly-in.
    /// </summary>
    void ReceiveItemCoinOrDiamond(SuperWingsMissionManager.swMissionAward awardType, GameObject iconObj, int awardAmt)
    {
        // Update counts the currency text up by the fields, as for a daily mission.
        this.awardType = awardType;
        this.awardAmt = awardAmt;
        if (awardType == SuperWingsMissionManager.swMissionAward.coin)
        {
            creatPresentIconCoin(iconObj);
            flyPositionCoin = currencyCoinIcon.transform;
            PlayerPersistentData.Instance.IncrementCurrency(PriceData.CurrencyType.FirstCurrency, awardAmt);
        }
        else if (awardType == SuperWingsMissionManager.swMissionAward.diamond)
        {
            creatPresentIconDiamond(iconObj);
            flyPositionDiamond = currencyDiamondIcon.transform;
            PlayerPersistentData.Instance.IncrementCurrency(PriceData.CurrencyType.SecondCurrency, awardAmt);
        }
    }

    /// <summary>
    /// Maps each prop award type to a PropsManager type and adds the amount; coin, diamond, empty
    /// and any other type add nothing here.
    /// </summary>
    void ReceiveItem(SuperWingsMissionManager.swMissionAward awardType, int awardAmt)
    {
        // Props are granted here: shield, transform, turbo, heart and revive.
        if (awardType == SuperWingsMissionManager.swMissionAward.props1_shield)
        {
            PropsManager.Instance.AddProps(PropsManager.propsType.PROTECT, awardAmt);
        }
        else if (awardType == SuperWingsMissionManager.swMissionAward.props3_transf)
        {
            PropsManager.Instance.AddProps(PropsManager.propsType.TRANSFORM, awardAmt);
        }
        else if (awardType == SuperWingsMissionManager.swMissionAward.props2_turbo)
        {
            PropsManager.Instance.AddProps(PropsManager.propsType.TURBO, awardAmt);
        }
        else if (awardType == SuperWingsMissionManager.swMissionAward.heart)
        {
            PropsManager.Instance.AddProps(PropsManager.propsType.HEART, awardAmt);
        }
        else if (awardType == SuperWingsMissionManager.swMissionAward.props4_revive)
        {
            PropsManager.Instance.AddProps(PropsManager.propsType.REVIVE, awardAmt);
        }
    }

    /// <summary>
    /// Daily missions carry one reward: awardType1 and awardAmt1 are copied to the shared fields
    /// for Update, and a coin or diamond award clones its panel icon and credits the currency.
    /// </summary>
    void ReceivePresentDaily(SuperWingsMissionManager.SuperWingsMission mission, GameObject missionPanel)
    {
        mission.Received = true;

        awardAmt = mission.awardAmt1;
        awardType = mission.awardType1;

        if (awardType == SuperWingsMissionManager.swMissionAward.coin)
        {
            creatPresentIconCoin(missionPanel.transform.FindChild("reward/coins").gameObject);
            flyPositionCoin = currencyCoinIcon.transform;
            PlayerPersistentData.Instance.IncrementCurrency(PriceData.CurrencyType.FirstCurrency, mission.awardAmt1);
        }
        else if (awardType == SuperWingsMissionManager.swMissionAward.diamond)
        {
            creatPresentIconDiamond(missionPanel.transform.FindChild("reward/diamond").gameObject);
            flyPositionDiamond = currencyDiamondIcon.transform;
            PlayerPersistentData.Instance.IncrementCurrency(PriceData.CurrencyType.SecondCurrency, mission.awardAmt1);
        }
    }

    void PresentAnimation() {}

    void creatPresentIconCoin(GameObject icon) 
	{
        // Each call builds a fresh set of iconSize clones at the source icon's position, 0.6 of
        // its scale, parented to this popup. They stay hidden until Update releases them. A second
        // coin slot of the same mission flies the clones already made.
        if (presentIconCoin != null) return;
        presentIconCoin = new GameObject[iconSize];
		for (int i = 0; i < iconSize; i++) 
		{
            presentIconCoin[i] = GameObject.Instantiate(icon) as GameObject;
            presentIconCoin[i].transform.position = icon.transform.position;
            presentIconCoin[i].transform.localScale = new Vector3(icon.transform.localScale.x * 0.6f, icon.transform.localScale.y * 0.6f, icon.transform.localScale.z * 0.6f);
            presentIconCoin[i].transform.parent = this.transform;
            presentIconCoin[i].SetActive(false);
		}
        

        // iconCount is reset to iconSize only when a new array is built; the early return above
        // leaves the running countdown untouched.
        iconCount = iconSize;
        animationStart = true;
	}

    /// <summary>
    /// Diamond counterpart of creatPresentIconCoin, with the same early return, the same 0.6 scale
    /// and the same shared countdown.
    /// </summary>
    void creatPresentIconDiamond(GameObject icon)
    {
        if (presentIconDiamond != null) return;
        presentIconDiamond = new GameObject[iconSize];
        for (int i = 0; i < iconSize; i++)
        {
            presentIconDiamond[i] = GameObject.Instantiate(icon) as GameObject;
            presentIconDiamond[i].transform.position = icon.transform.position;
            presentIconDiamond[i].transform.localScale = new Vector3(icon.transform.localScale.x * 0.6f, icon.transform.localScale.y * 0.6f, icon.transform.localScale.z * 0.6f);
            presentIconDiamond[i].transform.parent = this.transform;
            presentIconDiamond[i].SetActive(false);
        }


        iconCount = iconSize;
        animationStart = true;            
    }

    /// <summary>
    /// Advances the fly-in by one step per 0.1 s of master time and ends it when the shared
    /// countdown reaches zero.
    /// </summary>
    void Update()
    {
        if (animationStart)
        {
            // Redraws the panels every frame of the fly-in, which also rebroadcasts ResetRedPoint
            // to the active page each time.
            ResetMission();
            timer += TimeManager.Instance.MasterSource.DeltaTime;
            // At most one step runs per frame, and 0.1 is subtracted rather than zeroed, so a long
            // frame carries its leftover into the following ones.
            if (timer > 0.1)
            {
                timer -= 0.1f;
                if (presentIconCoin != null)
                {
                    // Clones are released from the last index down to 0; when both arrays exist,
                    // one coin and one diamond clone leave per step. iTween moves each one to the
                    // bar icon's position in 0.5 s.
                    presentIconCoin[iconCount - 1].SetActive(true);
                    iTween.MoveTo(presentIconCoin[iconCount - 1], iTween.Hash("position", flyPositionCoin, "time", 0.5f));
                }

                if (presentIconDiamond != null)
                {
                    presentIconDiamond[iconCount - 1].SetActive(true);
                    iTween.MoveTo(presentIconDiamond[iconCount - 1], iTween.Hash("position", flyPositionDiamond, "time", 0.5f));
                }

                // Any type other than coin counts up the diamond text; only coin or diamond awards
                // reach here, because only they create clones and set animationStart.
                if (awardType == SuperWingsMissionManager.swMissionAward.coin)
                {
                    // The text is parsed and raised by the integer awardAmt / iconSize per step:
                    // 25 over 10 steps adds 2 each time and shows 20, and the sync below corrects
                    // it to the stored total.
                    currencyCoinText.text = (int.Parse(currencyCoinText.text) + awardAmt / iconSize).ToString();
                    currencyCoinIcon.GetComponent<Animation>().Play();
                }
                else
                {
                    currencyDiamondText.text = (int.Parse(currencyDiamondText.text) + awardAmt / iconSize).ToString();
                    currencyDiamondIcon.GetComponent<Animation>().Play();
                }
                iconCount--;
            }

            // At zero, both texts are set from PlayerPersistentData, which already holds the
            // credited amounts.
            if (iconCount <= 0)
            {
                currencyCoinText.text = PlayerPersistentData.Instance.Coins.ToString();
                currencyDiamondText.text = PlayerPersistentData.Instance.Diamonds.ToString();
                animationStart = false;

                // animationStart is cleared first so that this branch, and the destroy it starts,
                // run only once per fly-in.
                destoryClon();
            }
        }
    }

    /// <summary>
    /// Starts the delayed removal as a coroutine on this component; it stops if the popup is
    /// disabled first.
    /// </summary>
    void destoryClon()
    {
        StartCoroutine(StartDestory());
    }

    IEnumerator StartDestory()
    {
        // 0.8 s outlasts the 0.5 s tween, so clones are destroyed only after they arrive.
        yield return new WaitForSeconds(0.8f);
        for (int i = 0; i < iconSize; i++)
        {
            if (presentIconDiamond != null)
            {
                Destroy(presentIconDiamond[i]);
            }
            if (presentIconCoin != null)
            {
                Destroy(presentIconCoin[i]);
            }
        }

        // Nulling both arrays lets the next reward build new clones and tells OnEnable that no
        // icons are left.
        presentIconCoin = null;
        presentIconDiamond = null;

        // Collect buttons that started a fly-in are unlocked only here, after the clones are
        // destroyed. Another reward therefore cannot start while a fly-in still owns the arrays.
        buttonControl = true; 
    }
}
