/*
 * Builds three roots of GameObjects in code: the level, the interface and an inactive holder of
 * prefabs. It sets the tags, fields and child paths that their scripts read. Small helpers make
 * positioned nodes, buttons whose ButtonFunction points at their UIButton, focus frames that each
 * hold an inactive JiaoDianKuang child, and direction links keyed by scene number. The level is
 * switched on before the interface is built. Controller_Select gets its four frames before the UI
 * root is switched on.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The scene that Unity would load, built in code: the level with its managers, the player, the
/// police boss, traffic and a cloud; the interface with the currency bar, the mission popup, the
/// level menu and the HUD, each with its focus frame; and the prefabs.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Null until Build ends. Its root stays inactive, so the prefabs under it never run in the
    /// scene and are only copied.
    /// </summary>
    public static Transform Prefabs;

    public static void Build()
    {
        // Roots are built switched off and switched on whole, so everything wakes in order.
        GameObject level = Node("Level", null);
        level.SetActive(false);
        level.AddComponent<LevelRoot>();
        GameObject managers = Node("GameplayManagers", level.transform);
        managers.tag = "GameplayManagers";
        managers.AddComponent<TimeManager>();
        managers.AddComponent<OnTheRunGameplay>();
        // Europe4 has the value 13, so stage checks through EnvironmentIdx look for the key
        // "LevelStars_13".
        managers.AddComponent<OnTheRunEnvironment>().currentEnvironment = OnTheRunEnvironment.Environments.Europe4;
        managers.AddComponent<OnTheRunDataLoader>().priceType = "default";
        managers.AddComponent<PlayerPersistentData>();
        managers.AddComponent<PropsManager>();
        managers.AddComponent<SuperWingsMissionManager>();
        managers.AddComponent<SuperWingsController>();
        managers.AddComponent<SuperWingsEventsManager>();
        managers.AddComponent<OnTheRunEffectsSounds>().explosion = new AudioClip("explosion");
        managers.AddComponent<OnTheRunInterfaceSounds>().click = new AudioClip("click");
        managers.AddComponent<OnTheRunSingleRunMissions>();
        // Kept so that its frames can be assigned at the end of Build, once all four exist.
        Controller_Select controller = managers.AddComponent<Controller_Select>();

        GameObject player = Node("Player", level.transform);
        player.tag = "Player";
        GameObject accFx = Node("AccFx", player.transform);
        accFx.SetActive(false);
        // The effect starts hidden, and PlayerFx switches it on and off.
        player.AddComponent<PlayerFx>().accFx = accFx;

        // The police drive in the lane around x -1, traffic in the lane around x 5.
        GameObject police = Node("Police", level.transform, -1, 0, 20);
        police.tag = "Police";
        police.AddComponent<OpponentKinematics>().HealthPoint = 10;
        police.AddComponent<Collider>().radius = 2.5f;
        GameObject target = Node("BossTargetPoint", police.transform);
        GameObject hitMark = Node("HitMark", target.transform);
        hitMark.SetActive(false);
        // The hit mark starts hidden under the boss's target point and is handed to the damage
        // component.
        target.AddComponent<damage>().hitMark = hitMark;

        GameObject traffic = Node("Traffic", level.transform, 5, 0, 20);
        traffic.tag = "Traffic";
        traffic.AddComponent<OpponentKinematics>();
        traffic.AddComponent<Collider>().radius = 2.5f;

        Node("Cloud", level.transform, 9.5f, 4, 50).AddComponent<BackgroundCloud>();
        // Switching the root on wakes the whole level at once, after every field above has been
        // set.
        level.SetActive(true);

        GameObject ui = Node("UI", null);
        ui.SetActive(false);
        ui.AddComponent<UIRoot>();
        UIManager uiManager = ui.AddComponent<UIManager>();
        ui.AddComponent<ButtonLog>();
        Transform currencyBar = Node("CurrencyBar", ui.transform, 0, 5).transform;
        CurrencyItem(currencyBar, "CoinsItem", "coin", -3);
        CurrencyItem(currencyBar, "DiamondsItem", "diamond", 3);

        GameObject popup = Node("SWMissionPopup", ui.transform);
        // The popup is made the active page before the UI root wakes.
        uiManager.ActivePage = popup;
        Transform content = Node("content", popup.transform).transform;
        Transform main = MissionRow(Node("main", content).transform, "mission", true);
        Transform daily = Node("daily", content).transform;
        for (int i = 1; i <= 3; i++)
            MissionRow(daily, "mission" + i, false).localPosition = new Vector3(0, 2 - 2 * i, 0);
        Node("RemainingMain", content, -1, 3.5f);
        Node("RemainingDaily", content, 3, 3.5f);
        GameObject tabMain = Button("tabMain", content, "Signal_OnMainPanelButtonRelease", -2, 3);
        GameObject tabDaily = Button("tabDaily", content, "Signal_OnDailyPanelButtonRelease", 2, 3);
        GameObject buttonReturn = Button("buttonReturn", content, "Signal_ButtonRelease", 5, 3);
        // These paths exist because MissionRow builds both buttons under a "buttons" child of the
        // row.
        GameObject finish = main.Find("buttons/buttonFinish").gameObject;
        GameObject unfinish = main.Find("buttons/buttonUnfinish").gameObject;

        // The popup's frame: right and left between the tabs in every scene; down to the main
        // collect button (or, while it is hidden, the unfinished one) and back up in this one.
        int popupScene = (int)FocusFrame.SWMissionPopup;
        // popupScene is 27, the value of FocusFrame.SWMissionPopup, so the down and up links below
        // hold only while scene 27 is in control.
        ButtonFunction link = tabMain.GetComponent<ButtonFunction>();
        link.isSingleSceneRight = true;
        link.RightArr = new[] { tabDaily };
        link._down_Dict.Add(Link(popupScene, finish));
        link._down_Dict.Add(Link(popupScene, unfinish));
        link = tabDaily.GetComponent<ButtonFunction>();
        link.isSingleSceneLeft = true;
        link.LeftArr = new[] { tabMain };
        finish.GetComponent<ButtonFunction>()._up_Dict.Add(Link(popupScene, tabMain));
        unfinish.GetComponent<ButtonFunction>()._up_Dict.Add(Link(popupScene, tabMain));

        UISWMissionPopup missionPopup = popup.AddComponent<UISWMissionPopup>();
        missionPopup.item1 = main.Find("reward/Item1").gameObject;
        missionPopup.item2 = main.Find("reward/Item2").gameObject;
        missionPopup.item3 = main.Find("reward/Item3").gameObject;
        // The popup's frame starts on the main tab.
        Select popupFrame = Frame("PopupFrame", popup.transform, FocusFrame.SWMissionPopup, tabMain);
        popupFrame.btnReturn = buttonReturn.GetComponent<UIButton>();

        // The level page: a title over a row of four levels, with a frame for each mode.
        Transform menu = Node("LevelMenu", ui.transform, 0, -6).transform;
        GameObject title = Button("Title", menu, "Signal_ButtonRelease", 0, 2);
        GameObject[] levels = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // x = 3i - 4.5 places the four levels at -4.5, -1.5, 1.5 and 4.5, under the title at y
            // 2.
            levels[i] = Button("Level" + (i + 1), menu, "Signal_ButtonRelease", 3 * i - 4.5f, 0);
            levels[i].GetComponent<ButtonFunction>().isSingleSceneUp = true;
            // Up from any level leads to the title in every scene.
            levels[i].GetComponent<ButtonFunction>().UpArr = new[] { title };
        }
        foreach (GameObject button in levels.Concat(new[] { title }))
        {
            // The same four level buttons serve as the row for both story and endless mode.
            button.GetComponent<ButtonFunction>().storyModeLevel = levels;
            button.GetComponent<ButtonFunction>().endlessModeLevel = levels;
        }
        Select levelFrame = Frame("LevelFrame", menu, FocusFrame.storyLevel, levels[0]);
        // The story and endless frames share the menu and the starting button, and differ only in
        // their scene numbers, 25 and 26.
        Select endlessFrame = Frame("EndlessFrame", menu, FocusFrame.endlessLevel, levels[0]);

        // The HUD: 21 buttons in three rows. The player frame has no place on 16 and 20.
        Transform hud = Node("Hud", ui.transform, 0, -10).transform;
        GameObject[] clicks = new GameObject[21];
        UIButton[] functions = new UIButton[21];
        for (int i = 0; i < clicks.Length; i++)
        {
            // x = 2.3(i mod 7) - 7 and y = -1.5(i / 7) give seven columns per row. For example,
            // Button9 falls in column 2 of row 1, at x -2.4 and y -1.5.
            GameObject button = Button("Button" + i, hud, "Signal_ButtonRelease", 2.3f * (i % 7) - 7, -1.5f * (i / 7));
            functions[i] = button.GetComponent<UIButton>();
            // functions keeps all 21 buttons, so its indices stay aligned with clicks even where
            // clicks holds null.
            clicks[i] = i == 16 || i == 20 ? null : button;
        }
        Select ingameFrame = Frame("IngameFrame", hud, FocusFrame.ingame, clicks[0]);
        GameObject playerFrame = Node("PlayerFrame", hud);
        Node("JiaoDianKuang", playerFrame.transform).SetActive(false);
        Select_Player playerSelect = playerFrame.AddComponent<Select_Player>();
        playerSelect.buttonClicks = clicks;
        playerSelect.functionClicks = functions;

        // Controller_Select hands each scene number to these four frames in this order.
        controller.selects = new[] { popupFrame, levelFrame, endlessFrame, ingameFrame };
        ui.SetActive(true);

        GameObject prefabs = Node("Prefabs", null);
        // The holder is switched off before any prefab is added under it.
        prefabs.SetActive(false);
        Prefabs = prefabs.transform;
        GameObject explosion = Node("Explosion", Prefabs);
        GameObject bullet = Node("Bullet", Node("BulletGroup", Prefabs).transform);
        bullet.AddComponent<PlayerBulletsBehaviour>().hitExplorsion = explosion;
        bullet.AddComponent<Collider>();
    }

    static GameObject Node(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the scene root.
        go.transform.parent = parent;
        // Set after parenting, so the position is relative to the parent.
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static UITextField Text(string name, Transform parent)
    {
        return Node(name, parent).AddComponent<UITextField>();
    }

    // A button that the focus frames can sit on; confirm releases it.
    static GameObject Button(string name, Transform parent, string signal, float x = 0, float y = 0)
    {
        GameObject go = Node(name, parent, x, y);
        UIButton button = go.AddComponent<UIButton>();
        // ButtonLog on the UI root prints Signal_ButtonRelease and Signal_ButtonOver. Other signal
        // names are left to the scripts that define them.
        button.onReleaseSignal = signal;
        button.onMouseOverSignal = "Signal_ButtonOver";
        // The back reference lets BtnFunction release this button one frame after confirm.
        go.AddComponent<ButtonFunction>().function = button;
        return go;
    }

    static _list Link(int scene, GameObject button)
    {
        _list link = new _list();
        link.scene = scene;
        link.button = button;
        return link;
    }

    static Select Frame(string name, Transform parent, FocusFrame focus, GameObject start)
    {
        GameObject frame = Node(name, parent);
        // Each frame gets its own JiaoDianKuang child, created switched off.
        Node("JiaoDianKuang", frame.transform).SetActive(false);
        Select select = frame.AddComponent<Select>();
        select.focusFrame = focus;
        select.StartGameObject = start;
        // Every frame but the mission popup's gets this flag set.
        select.isChangeKeyPressDir = focus != FocusFrame.SWMissionPopup;
        return select;
    }

    static void CurrencyItem(Transform bar, string name, string icon, float x)
    {
        Transform item = Node(name, bar, x).transform;
        Text("ValueTextField", item);
        // The icon sits one unit left inside a GreenButtonSquare and carries an Animation.
        Node(icon, Node("GreenButtonSquare", item).transform, -1).AddComponent<Animation>();
    }

    // A mission row with every path that UISWMissionPopup reads: the main row has three reward
    // items, a daily row one reward and a received button.
    static Transform MissionRow(Transform parent, string name, bool main)
    {
        Transform mission = Node(name, parent).transform;
        Text("title", mission);
        Transform reward = Node("reward", mission).transform;
        for (int i = 1; i <= (main ? 3 : 1); i++)
        {
            // Main rows get Item1 to Item3 at x -3, -0.6 and 1.8 and y -1.3. A daily row puts its
            // icons and number directly under "reward".
            Transform item = main ? Node("Item" + i, reward, 2.4f * i - 5.4f, -1.3f).transform : reward;
            string[] icons = main ? new[] { "coins", "diamond", "trubo", "transf", "shiel", "heart", "revive" } : new[] { "coins", "diamond" };
            foreach (string icon in icons)
                Node(icon, item);
            Text("number", item);
        }
        Transform bar = Node("bar", mission).transform;
        Text("rateWord", bar);
        // The rate bar's fill starts with an x scale of 75.
        Node("curRate", Node("rateBar", bar).transform).transform.localScale = new Vector3(75, 1, 1);
        Transform buttons = Node("buttons", mission, 5).transform;
        Button("buttonFinish", buttons, "Signal_MissionReceive");
        // Only daily rows get a received button.
        if (!main)
            Node("buttonReceived", buttons);
        // The unfinished button has a ButtonFunction but no UIButton, so it can take part in
        // direction links.
        Node("buttonUnfinish", buttons).AddComponent<ButtonFunction>();
        return mission;
    }
}

/// <summary>
/// Stands in for the pages that the game's files lack: prints the signals of the buttons that no
/// script handles, where Unity would show the page's response.
/// </summary>
public class ButtonLog : MonoBehaviour
{
    void Signal_ButtonRelease(UIButton button)
    {
        // The message-sending path calls this with the released button, and it logs only the
        // button's name.
        Debug.Log("released " + button.name);
    }

    void Signal_ButtonOver(UIButton button)
    {
        Debug.Log("over " + button.name);
    }
}
