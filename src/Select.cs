/*
 * Moves one focus frame between menu buttons in response to direction, confirm and cancel key
 * calls, and passes left/right presses during play to the gameplay manager's sdk flags. Each
 * direction handler reparents this object under a neighbouring button, found through the current
 * parent's ButtonFunction, then copies that button's posX/posY and scaleX/scaleY onto the frame.
 * ControlSelectFlag must run first: it stores the scene number in num and sets flag, which the
 * press, confirm and cancel handlers check before acting. In the story and endless level rows, the
 * noFocusFrame fields and levelUpOrDownFrame record which of four level buttons has focus and
 * whether left/right step through them.
 */
using UnityEngine;

public class Select : MonoBehaviour
{
    /// <summary>
    /// Button the frame returns to in GetStartParent; it must carry a ButtonFunction whose
    /// posX/posY/scaleX/scaleY place the frame.
    /// </summary>
    public GameObject StartGameObject;//初始父组件
    /// <summary>
    /// Backing field for _instance; Awake fills it with the first Select to wake, and later
    /// instances leave it unchanged.
    /// </summary>
    protected static Select instance = null;
    /// <summary>
    /// Falls back to the scene's active Select when Awake has not yet run, and is null while there
    /// is none.
    /// </summary>
    public static Select _instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<Select>();
            return instance;
        }
    }
    /// <summary>
    /// When true, left/right in the story or endless level rows step through the four level
    /// buttons, and up/down switch levelUpOrDownFrame between content and title.
    /// </summary>
    public bool isChangeKeyPressDir = false;
    /// <summary>
    /// Button whose release event KeyCode_cancel raises; when unset, cancel does nothing.
    /// </summary>
    public UIButton btnReturn;
    /// <summary>
    /// Receives the sdk direction flags; looked up again each time this object is enabled.
    /// </summary>
    private OnTheRunGameplay gameplayManager;
    /// <summary>
    /// Gate for the press, confirm and cancel handlers: set true only by ControlSelectFlag when the
    /// scene matches focusFrame, and cleared by Receive or by a scene that does not match.
    /// </summary>
    public bool flag = false;
	/// <summary>
	/// When true, ControlSelectFlag always sends the frame back to StartGameObject; when false it
	/// does so only if the frame has no active ButtonFunction parent.
	/// </summary>
	public bool isResetFocus = false;

	/// <summary>
	/// Scene, compared by its int value, for which this frame takes focus in ControlSelectFlag.
	/// </summary>
	public FocusFrame focusFrame=FocusFrame.start;

    /// <summary>
    /// Scene number from the last ControlSelectFlag call; compared with FocusFrame values and with
    /// each _list entry's scene to choose neighbours.
    /// </summary>
    [HideInInspector]
    public int num = 0;

    /// <summary>
    /// Which story level button has focus; left/right move it one step, clamped at level1 and
    /// level4, and it selects storyModeLevel index 0 to 3.
    /// </summary>
    public NoFocusFrameStory noFocusFrameStory = NoFocusFrameStory.level1_story;
    public NoFocusFrameEndless noFocusFrameEndless = NoFocusFrameEndless.level1_Endless;
    /// <summary>
    /// content lets left/right walk the level row; title, set by up, turns that off until down
    /// restores content.
    /// </summary>
    public LevelUpOrDownFrame levelUpOrDownFrame;
    /// <summary>
    /// Last number passed to Receive, shared by all Select instances.
    /// </summary>
    public static int _number=0;
    private string test = string.Empty;
    /// <summary>
    /// 用于记录父类
    /// </summary>
    private ButtonFunction ParentFunction = null;
    /// <summary>
    /// Keeps the first instance, so _instance stays the same if another Select wakes later.
    /// </summary>
    void Awake()
    {
        if (instance == null)
            instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Needs an object tagged GameplayManagers that has an OnTheRunGameplay when this runs, or the
    /// chained lookup throws; doing it on enable refreshes the reference whenever the object is
    /// re-enabled.
    /// </summary>
    private void OnEnable()
    {
        gameplayManager =
            GameObject.FindGameObjectWithTag("GameplayManagers").
            GetComponent<OnTheRunGameplay>();       
    }

    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// Puts the frame back on StartGameObject, copying its ButtonFunction scale and offset while
    /// keeping the frame's own z values.
    /// </summary>
    public void GetStartParent()
    {      
        // SetParent keeps the world position by default, so the local scale and position set below
        // are what actually place the frame.
        this.transform.SetParent(StartGameObject.transform);
        ButtonFunction btnFun = StartGameObject.GetComponent<ButtonFunction>();
        this.transform.localScale = new Vector3(btnFun.scaleX, btnFun.scaleY, transform.localScale.z);
        this.transform.localPosition = new Vector3(btnFun.posX, btnFun.posY, transform.localPosition.z);

        // Entering a level row resets it to the first level and to content mode, so the next
        // left/right starts from level1.
        if(num == (int)FocusFrame.storyLevel || num == (int)FocusFrame.endlessLevel)
        {
            levelUpOrDownFrame = LevelUpOrDownFrame.content;
            noFocusFrameStory = NoFocusFrameStory.level1_story;
            noFocusFrameEndless = NoFocusFrameEndless.level1_Endless;


            // Raises the start button's hover event so it shows as highlighted without a pointer.
            UIButton _btn = btnFun.GetComponent<UIButton>();
            _btn.onMouseOverEvent(_btn);
            
        }

    }

    /// <summary>
    /// 接收编号,切换焦点框显示
    /// </summary>
    /// <param name="number">Number.</param>
    public void Receive(int number)
    {
        // Only stores the number and clears flag, so direction keys are ignored until
        // ControlSelectFlag sets flag again.
        _number = number;
        flag = false;
        // Receive(1) hides the JiaoDianKuang child and any other number shows it; the child must
        // exist or Find returns null and the call throws.
        if (number != 1)
        {
            gameObject.transform.Find("JiaoDianKuang").gameObject.SetActive(true);
        }
        else
        {
            gameObject.transform.Find("JiaoDianKuang").gameObject.SetActive(false);
        }
    }
    /* left 左键减按下
    * leftUp 左键减弹起
    */
    public void KeyCode_left()
    {
        // Ignored unless ControlSelectFlag has given this frame focus.
        if (!flag)
        {
            return;
        }
        // The nearest ButtonFunction on this object or an ancestor is the focused button; without
        // one there are no neighbours to read.
        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
        if (!ParentFunction)
        {
            return;
        }

        // Level-row stepping needs isChangeKeyPressDir on and levelUpOrDownFrame at content; a
        // prior up sets title and blocks it.
        if (isChangeKeyPressDir && levelUpOrDownFrame == LevelUpOrDownFrame.content)
        {
            if (num == (int)FocusFrame.storyLevel)
            {
                // Steps one level left: level3 becomes level2 under storyModeLevel[1], and level1
                // stays on index 0 but raises its hover event again.
                switch (noFocusFrameStory)
                {
                    case NoFocusFrameStory.level1_story:

                        noFocusFrameStory = NoFocusFrameStory.level1_story;
                        this.transform.SetParent(ParentFunction.storyModeLevel[0].transform);
                        // posX/posY come from the button being left, because ParentFunction is
                        // refreshed only on the next line; z is forced to 0.
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        // Re-read so the hover event and the neighbour lookup below use the newly
                        // focused level button.
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIButton UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);


                        break;
                    case NoFocusFrameStory.level2_story:
                        noFocusFrameStory = NoFocusFrameStory.level1_story;
                        this.transform.SetParent(ParentFunction.storyModeLevel[0].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    case NoFocusFrameStory.level3_story:
                        noFocusFrameStory = NoFocusFrameStory.level2_story;
                        this.transform.SetParent(ParentFunction.storyModeLevel[1].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    case NoFocusFrameStory.level4_story:
                        noFocusFrameStory = NoFocusFrameStory.level3_story;
                        this.transform.SetParent(ParentFunction.storyModeLevel[2].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    default:
                        break;
                }
            }
            else if (num == (int)FocusFrame.endlessLevel)
            {
                // Same stepping for the endless row over endlessModeLevel 0 to 3, clamped at
                // level1.
                switch (noFocusFrameEndless)
                {
                    case NoFocusFrameEndless.level1_Endless:

                        noFocusFrameEndless = NoFocusFrameEndless.level1_Endless;
                        this.transform.SetParent(ParentFunction.endlessModeLevel[0].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIButton UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);


                        break;
                    case NoFocusFrameEndless.level2_Endless:

                        noFocusFrameEndless = NoFocusFrameEndless.level1_Endless;
                        this.transform.SetParent(ParentFunction.endlessModeLevel[0].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    case NoFocusFrameEndless.level3_Endless:

                        noFocusFrameEndless = NoFocusFrameEndless.level2_Endless;
                        this.transform.SetParent(ParentFunction.endlessModeLevel[1].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    case NoFocusFrameEndless.level4_Endless:

                        noFocusFrameEndless = NoFocusFrameEndless.level3_Endless;
                        this.transform.SetParent(ParentFunction.endlessModeLevel[2].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    default:
                        break;
                }
            }
            else if (num == (int)FocusFrame.ingame)
            {
                // In play, a left press sets only the left-down sdk flag and clears the other
                // three.
                gameplayManager.sdkLeftDownFlag = true;
                gameplayManager.sdkLeftUpFlag = false;
                gameplayManager.sdkRightDownFlag = false;
                gameplayManager.sdkRightUpFlag = false;
            }
        }

        // Runs after any level-row step above, so it starts from the button the frame now sits
        // under and may move the frame again.
        if (ParentFunction.isSingleSceneLeft)
        {
            // Single-scene mode: the first active entry of LeftArr becomes onLeft; if none is
            // active the frame stays where it is.
            for (int i = 0; i < ParentFunction.LeftArr.Length; i++)
            {
                if (ParentFunction.LeftArr[i].activeInHierarchy)
                {
                    ParentFunction.onLeft = ParentFunction.LeftArr[i];
                    transform.SetParent(ParentFunction.onLeft.transform);
                    // The neighbour's own ButtonFunction supplies offset and scale; z is kept from
                    // the frame.
                    transform.localPosition = new Vector3(
                        ParentFunction.onLeft.GetComponent<ButtonFunction>().posX,
                        ParentFunction.onLeft.GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                    transform.localScale = new Vector3(
                        ParentFunction.onLeft.GetComponent<ButtonFunction>().scaleX,
                        ParentFunction.onLeft.GetComponent<ButtonFunction>().scaleY,
                        transform.localScale.z);
                    break;
                }
            }
        }
        else
        {
            // Multi-scene mode skips entries whose scene differs from num; among matching entries
            // the first with an active button wins, so later entries stand in for hidden buttons.
            for (int i = 0; i < ParentFunction._left_Dict.Count; i++)
            {
                _list link = ParentFunction._left_Dict[i];
                if (link.scene == num)
                {
                    if (link.button.activeInHierarchy)
                    {
                        ParentFunction.onLeft = link.button;
                        transform.SetParent(ParentFunction.onLeft.transform);
                        transform.localPosition = new Vector3(
                            ParentFunction.onLeft.GetComponent<ButtonFunction>().posX,
                            ParentFunction.onLeft.GetComponent<ButtonFunction>().posY,
                            transform.localPosition.z
                            );
                        transform.localScale = new Vector3(
                            ParentFunction.onLeft.GetComponent<ButtonFunction>().scaleX,
                            ParentFunction.onLeft.GetComponent<ButtonFunction>().scaleY,
                            transform.localScale.z);
                        break;
                    }
                }
                else
                {
                    continue;
                }

            }
        }
    }

    /// <summary>
    /// Not gated by flag, so a release always reaches the gameplay manager; sets left-up alone.
    /// </summary>
    public void KeyCode_left_up()
    {
        gameplayManager.sdkLeftDownFlag = false;
        gameplayManager.sdkLeftUpFlag = true;
        gameplayManager.sdkRightDownFlag = false;
        gameplayManager.sdkRightUpFlag = false;
    }

    public void KeyCode_right()
    {
        if (!flag)
        {
            return;
        }
        // The focused button, read before stepping, so the level arrays and neighbour lists come
        // from it.
        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
        if (isChangeKeyPressDir && levelUpOrDownFrame == LevelUpOrDownFrame.content)
        {
            if (num == (int)FocusFrame.storyLevel)
            {
                // Steps one level right: level2 becomes level3 under storyModeLevel[2], and level4
                // stays on index 3 but raises its hover event again.
                switch (noFocusFrameStory)
                {
                    case NoFocusFrameStory.level1_story:

                        noFocusFrameStory = NoFocusFrameStory.level2_story;
                        this.transform.SetParent(ParentFunction.storyModeLevel[1].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        // Refreshed after the move, so hover and the neighbour lookup below use
                        // the new level button.
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIButton UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);


                        break;
                    case NoFocusFrameStory.level2_story:
                        noFocusFrameStory = NoFocusFrameStory.level3_story;
                        this.transform.SetParent(ParentFunction.storyModeLevel[2].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    case NoFocusFrameStory.level3_story:
                        noFocusFrameStory = NoFocusFrameStory.level4_story;
                        this.transform.SetParent(ParentFunction.storyModeLevel[3].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    case NoFocusFrameStory.level4_story:
                        noFocusFrameStory = NoFocusFrameStory.level4_story;
                        this.transform.SetParent(ParentFunction.storyModeLevel[3].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    default:
                        break;
                }
            }
            else if (num == (int)FocusFrame.endlessLevel)
            {
                // The endless row mirrors the story row over endlessModeLevel, clamped at level4.
                switch (noFocusFrameEndless)
                {
                    case NoFocusFrameEndless.level1_Endless:

                        noFocusFrameEndless = NoFocusFrameEndless.level2_Endless;
                        this.transform.SetParent(ParentFunction.endlessModeLevel[1].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIButton UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);


                        break;
                    case NoFocusFrameEndless.level2_Endless:
                        noFocusFrameEndless = NoFocusFrameEndless.level3_Endless;
                        this.transform.SetParent(ParentFunction.endlessModeLevel[2].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    case NoFocusFrameEndless.level3_Endless:
                        noFocusFrameEndless = NoFocusFrameEndless.level4_Endless;
                        this.transform.SetParent(ParentFunction.endlessModeLevel[3].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    case NoFocusFrameEndless.level4_Endless:
                        noFocusFrameEndless = NoFocusFrameEndless.level4_Endless;
                        this.transform.SetParent(ParentFunction.endlessModeLevel[3].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.posX, ParentFunction.posY, 0);
                        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
                        UIbtn = ParentFunction.GetComponent<UIButton>();
                        UIbtn.onMouseOverEvent(UIbtn);
                        break;
                    default:
                        break;
                }

            }
            else if (num == (int)FocusFrame.ingame)
            {
                // In play, a right press sets only the right-down flag and clears the rest.
                gameplayManager.sdkLeftDownFlag = false;
                gameplayManager.sdkLeftUpFlag = false;
                gameplayManager.sdkRightDownFlag = true;
                gameplayManager.sdkRightUpFlag = false;
            }
        }

        // As with left, this runs after any level step, starting from the frame's current parent,
        // and uses RightArr or _right_Dict.
        if (ParentFunction.isSingleSceneRight)
        {
            for (int i = 0; i < ParentFunction.RightArr.Length; i++)
            {
                if (ParentFunction.RightArr[i].activeInHierarchy)
                {

                    ParentFunction.onRight = ParentFunction.RightArr[i];
                    transform.SetParent(ParentFunction.onRight.transform);
                    transform.localPosition = new Vector3(
                        ParentFunction.onRight.GetComponent<ButtonFunction>().posX,
                        ParentFunction.onRight.GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                    transform.localScale = new Vector3(
                        ParentFunction.onRight.GetComponent<ButtonFunction>().scaleX,
                        ParentFunction.onRight.GetComponent<ButtonFunction>().scaleY,
                        transform.localScale.z);

                    break;
                }
            }
        }
        else
        {
            
            // The first _right_Dict entry for scene num with an active button becomes onRight;
            // with no match the frame stays put.
            for (int i = 0; i < ParentFunction._right_Dict.Count; i++)
            {
                _list link = ParentFunction._right_Dict[i];
                if (link.scene == num)
                {
                    if (link.button.activeInHierarchy)
                    {
                        ParentFunction.onRight = link.button;
                        transform.SetParent(ParentFunction.onRight.transform);
                        transform.localPosition = new Vector3(
                            ParentFunction.onRight.GetComponent<ButtonFunction>().posX,
                            ParentFunction.onRight.GetComponent<ButtonFunction>().posY,
                            transform.localPosition.z
                            );
                        transform.localScale = new Vector3(
                            ParentFunction.onRight.GetComponent<ButtonFunction>().scaleX,
                            ParentFunction.onRight.GetComponent<ButtonFunction>().scaleY,
                            transform.localScale.z);
                        break;
                    }
                }
                else
                {
                    continue;
                }

            }
        }
    }

    /// <summary>
    /// Not gated by flag; sets right-up alone, so after it only that sdk flag is true.
    /// </summary>
    public void KeyCode_right_up()
    {
        gameplayManager.sdkLeftDownFlag = false;
        gameplayManager.sdkLeftUpFlag = false;
        gameplayManager.sdkRightDownFlag = false;
        gameplayManager.sdkRightUpFlag = true;
    }

    public void KeyCode_up()
    {
        if (!flag)
        {
            return;
        }
        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();

        // Up only switches the level rows to title mode; noFocusFrameStory and noFocusFrameEndless
        // keep their value for when down returns to the row.
        if (isChangeKeyPressDir)
        {
            if(num == (int)FocusFrame.storyLevel || num == (int)FocusFrame.endlessLevel)
            {
                if(levelUpOrDownFrame == LevelUpOrDownFrame.content)
                {
                    levelUpOrDownFrame = LevelUpOrDownFrame.title;
                }
            }
        }

        // The neighbour lookup works as in the left handler, through UpArr or _up_Dict.
        if (ParentFunction.isSingleSceneUp)
        {
            for (int i = 0; i < ParentFunction.UpArr.Length; i++)
            {
                if (ParentFunction.UpArr[i].activeInHierarchy)
                {
                    ParentFunction.onUp = ParentFunction.UpArr[i];
                    transform.SetParent(ParentFunction.onUp.transform);
                    transform.localPosition = new Vector3(
                        ParentFunction.onUp.GetComponent<ButtonFunction>().posX,
                        ParentFunction.onUp.GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                    transform.localScale = new Vector3(
                        ParentFunction.onUp.GetComponent<ButtonFunction>().scaleX,
                        ParentFunction.onUp.GetComponent<ButtonFunction>().scaleY,
                        transform.localScale.z);
                    break;
                }
            }
        }
        else
        {

            // The first active _up_Dict button for scene num wins; with no match the frame stays
            // where it is.
            for (int i = 0; i < ParentFunction._up_Dict.Count; i++)
            {
                _list link = ParentFunction._up_Dict[i];
                if (link.scene == num)
                {
                    if (link.button.activeInHierarchy)
                    {
                        ParentFunction.onUp = link.button;
                        transform.SetParent(ParentFunction.onUp.transform);
                        transform.localPosition = new Vector3(
                            ParentFunction.onUp.GetComponent<ButtonFunction>().posX,
                            ParentFunction.onUp.GetComponent<ButtonFunction>().posY,
                            transform.localPosition.z
                            );
                        transform.localScale = new Vector3(
                            ParentFunction.onUp.GetComponent<ButtonFunction>().scaleX,
                            ParentFunction.onUp.GetComponent<ButtonFunction>().scaleY,
                            transform.localScale.z);
                        break;
                    }
                }
                else
                {
                    continue;
                }

            }
        }

    }
    public void KeyCode_down()
    {
        if (!flag)
        {
            return;
        }
        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();

        // Puts the level rows back from title to content, so left/right step through levels again.
        if (isChangeKeyPressDir)
        {
            if (num == (int)FocusFrame.storyLevel || num == (int)FocusFrame.endlessLevel)
            {
                if (levelUpOrDownFrame == LevelUpOrDownFrame.title)
                {
                    levelUpOrDownFrame = LevelUpOrDownFrame.content;
                }
            }   
        }

        // With isSingleSceneDown set, DownArr decides; otherwise the level rows are handled by the
        // switches below, and other scenes by _down_Dict.
        if (ParentFunction.isSingleSceneDown)
        {

            for (int i = 0; i < ParentFunction.DownArr.Length; i++)
            {
                if (ParentFunction.DownArr[i].activeInHierarchy)
                {
                    ParentFunction.onDown = ParentFunction.DownArr[i];
                    transform.SetParent(ParentFunction.onDown.transform);
                    transform.localPosition = new Vector3(
                        ParentFunction.onDown.GetComponent<ButtonFunction>().posX,
                        ParentFunction.onDown.GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                    transform.localScale = new Vector3(
                        ParentFunction.onDown.GetComponent<ButtonFunction>().scaleX,
                        ParentFunction.onDown.GetComponent<ButtonFunction>().scaleY,
                        transform.localScale.z);
                    break;
                }

            }
        }
        else
        {
            // In a level row, down puts the frame back on the level button saved in
            // noFocusFrameStory, using that button's own offset and scale, without raising hover.
            // For example, after up from level3, down reparents under storyModeLevel[2].
            if (num == (int)FocusFrame.storyLevel)
            {
                switch (noFocusFrameStory)
                {
                    case NoFocusFrameStory.level1_story:
                        this.transform.SetParent(ParentFunction.storyModeLevel[0].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.storyModeLevel[0].GetComponent<ButtonFunction>().posX, ParentFunction.storyModeLevel[0].GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                        this.transform.localScale = new Vector3(
                            ParentFunction.storyModeLevel[0].GetComponent<ButtonFunction>().scaleX,
                            ParentFunction.storyModeLevel[0].GetComponent<ButtonFunction>().scaleY,
                            transform.localScale.z);
                        break;
                    case NoFocusFrameStory.level2_story:
                        this.transform.SetParent(ParentFunction.storyModeLevel[1].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.storyModeLevel[1].GetComponent<ButtonFunction>().posX, ParentFunction.storyModeLevel[1].GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                        this.transform.localScale = new Vector3(
                            ParentFunction.storyModeLevel[1].GetComponent<ButtonFunction>().scaleX,
                            ParentFunction.storyModeLevel[1].GetComponent<ButtonFunction>().scaleY,
                            transform.localScale.z);
                        break;
                    case NoFocusFrameStory.level3_story:
                        this.transform.SetParent(ParentFunction.storyModeLevel[2].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.storyModeLevel[2].GetComponent<ButtonFunction>().posX, ParentFunction.storyModeLevel[2].GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                        this.transform.localScale = new Vector3(
                            ParentFunction.storyModeLevel[2].GetComponent<ButtonFunction>().scaleX,
                            ParentFunction.storyModeLevel[2].GetComponent<ButtonFunction>().scaleY,
                            transform.localScale.z);
                        break;
                    case NoFocusFrameStory.level4_story:
                        this.transform.SetParent(ParentFunction.storyModeLevel[3].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.storyModeLevel[3].GetComponent<ButtonFunction>().posX, ParentFunction.storyModeLevel[3].GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                        this.transform.localScale = new Vector3(
                            ParentFunction.storyModeLevel[3].GetComponent<ButtonFunction>().scaleX,
                            ParentFunction.storyModeLevel[3].GetComponent<ButtonFunction>().scaleY,
                            transform.localScale.z);
                        break;
                    default:
                        break;
                }
            }
            else if (num == (int)FocusFrame.endlessLevel)
            {
                // The endless row does the same from noFocusFrameEndless.
                switch (noFocusFrameEndless)
                {
                    case NoFocusFrameEndless.level1_Endless:
                        this.transform.SetParent(ParentFunction.endlessModeLevel[0].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.endlessModeLevel[0].GetComponent<ButtonFunction>().posX, ParentFunction.endlessModeLevel[0].GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                        this.transform.localScale = new Vector3(
                            ParentFunction.endlessModeLevel[0].GetComponent<ButtonFunction>().scaleX,
                            ParentFunction.endlessModeLevel[0].GetComponent<ButtonFunction>().scaleY,
                            transform.localScale.z);
                        break;
                    case NoFocusFrameEndless.level2_Endless:
                        this.transform.SetParent(ParentFunction.endlessModeLevel[1].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.endlessModeLevel[1].GetComponent<ButtonFunction>().posX, ParentFunction.endlessModeLevel[1].GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                        this.transform.localScale = new Vector3(
                            ParentFunction.endlessModeLevel[1].GetComponent<ButtonFunction>().scaleX,
                            ParentFunction.endlessModeLevel[1].GetComponent<ButtonFunction>().scaleY,
                            transform.localScale.z);
                        break;
                    case NoFocusFrameEndless.level3_Endless:
                        this.transform.SetParent(ParentFunction.endlessModeLevel[2].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.endlessModeLevel[2].GetComponent<ButtonFunction>().posX, ParentFunction.endlessModeLevel[2].GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                        this.transform.localScale = new Vector3(
                            ParentFunction.endlessModeLevel[2].GetComponent<ButtonFunction>().scaleX,
                            ParentFunction.endlessModeLevel[2].GetComponent<ButtonFunction>().scaleY,
                            transform.localScale.z);
                        break;
                    case NoFocusFrameEndless.level4_Endless:
                        this.transform.SetParent(ParentFunction.endlessModeLevel[3].transform);
                        this.transform.localPosition = new Vector3(ParentFunction.endlessModeLevel[3].GetComponent<ButtonFunction>().posX, ParentFunction.endlessModeLevel[3].GetComponent<ButtonFunction>().posY, transform.localPosition.z);
                        this.transform.localScale = new Vector3(
                            ParentFunction.endlessModeLevel[3].GetComponent<ButtonFunction>().scaleX,
                            ParentFunction.endlessModeLevel[3].GetComponent<ButtonFunction>().scaleY,
                            transform.localScale.z);
                        break;
                    default:
                        break;
                }
            }
            else
            {
				// Other scenes use _down_Dict: the first entry for scene num with an active button
				// wins; with none the frame stays in place.
				for (int i = 0; i < ParentFunction._down_Dict.Count; i++)
				{
					_list link = ParentFunction._down_Dict[i];
					if (link.scene == num)
					{
						if(link.button.activeInHierarchy)
						{
							ParentFunction.onDown = link.button;
							transform.SetParent(ParentFunction.onDown.transform);
							transform.localPosition = new Vector3(
								ParentFunction.onDown.GetComponent<ButtonFunction>().posX,
								ParentFunction.onDown.GetComponent<ButtonFunction>().posY,
								transform.localPosition.z
								);
							transform.localScale = new Vector3(
								ParentFunction.onDown.GetComponent<ButtonFunction>().scaleX,
								ParentFunction.onDown.GetComponent<ButtonFunction>().scaleY,
								transform.localScale.z);
							break;					
						}
					}
					else
					{
						continue;
					}
				}
            }
        }
    }
    /// <summary>
    /// 确认键003
    /// </summary>
    public void KeyCode_confirm()
    {
        if (!flag)
        {
            return;
        }
        // Runs the focused button's action only when it has a function set.
        ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
        if (ParentFunction != null && ParentFunction.function != null)
        {
            // The coroutine is started on this component, so it runs under this object's lifetime
            // and stops if this object is disabled or destroyed.
            StartCoroutine(ParentFunction.BtnFunction());
        }

    }
    /// <summary>
    ///  返回键004
    /// </summary>
    public void KeyCode_cancel()
    {
        if (!flag)
        {
            return;
        }
        // Cancel acts as a release of btnReturn.
        if (btnReturn != null)
        {
            btnReturn.onReleaseEvent(btnReturn);
        }

    }
   /// <summary>
   /// Returns target's x and y with goal's z; for example (1,2,3) and (4,5,6) give (1,2,6).
   /// </summary>
   private Vector3 swapValueNotZ(Vector3 target, Vector3 goal)
    {
        return new Vector3(target.x,target.y,goal.z);
    }

    /// <summary>
    /// Every Select stores the scene in num, but only the one whose focusFrame matches shows its
    /// frame and accepts keys. For example, with focusFrame = start,
    /// ControlSelectFlag((int)FocusFrame.start) sets flag and any other number clears it.
    /// </summary>
    public void ControlSelectFlag(int sceneNum)
    {
        num = sceneNum;
        if(sceneNum==(int)focusFrame)
        {
            // Keeps the current focus across re-entry unless it was lost: with isResetFocus false,
            // the frame goes back to StartGameObject only when it has no ButtonFunction parent or
            // that parent is inactive.
            ParentFunction = gameObject.GetComponentInParent<ButtonFunction>();
            if (!isResetFocus)
            {
                if (ParentFunction == null || !ParentFunction.gameObject.activeInHierarchy)
                {
                    GetStartParent();
                }
            }
            else
            {
                GetStartParent();
            }            

            // Needs a child named JiaoDianKuang; without one Find returns null and this line
            // throws.
            gameObject.transform.Find("JiaoDianKuang").gameObject.SetActive(true);
            flag = true;
        }
        else
        {
            gameObject.transform.Find("JiaoDianKuang").gameObject.SetActive(false);
            flag = false;
        }
    }
}
