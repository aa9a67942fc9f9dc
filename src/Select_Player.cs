/*
 * Drives a second focus frame by index: Receive(n) parents the frame under buttonClicks[n] and
 * stores n in the shared static _number, and confirm raises the release event of functionClicks at
 * that same index. For numbers from 10 up, except 16 and 20, left and right presses also release
 * functionClicks[10] or [11] and set the matching sdk down flag on the gameplay manager found in
 * Start; the release handlers switch to the matching up flag.
 */
using UnityEngine;

public class Select_Player : MonoBehaviour
{
    /// <summary>
    /// Indexed by the number given to Receive; a null entry hides the frame instead of moving it.
    /// </summary>
    public GameObject[] buttonClicks;
    /// <summary>
    /// Indexed like buttonClicks for confirm; entries 10 and 11 serve the left and right presses.
    /// </summary>
    public UIButton[] functionClicks;

    protected static Select_Player instance;
    /// <summary>
    /// Falls back to the scene's active Select_Player before Awake runs, and is null while there is
    /// none.
    /// </summary>
    public static Select_Player _instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<Select_Player>();
            return instance;
        }
    }
    private OnTheRunGameplay gameplayManager;
    public bool leftUp, leftDown, rightUp, rightDown;
    void Awake()
    {
        if (instance == null)
            instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // Looked up once here, so the sdk handlers need Start to have run and an object tagged
        // GameplayManagers to exist.
        gameplayManager =
            GameObject.FindGameObjectWithTag("GameplayManagers").
                GetComponent<OnTheRunGameplay>();

    }


    public void KeyCode_leftDown()
    {
        // Numbers under 10, and 16 or 20, make left presses do nothing. For example, _number 12
        // releases functionClicks[10] and sets left-down, while 9 or 16 has no effect.
        if (_number < 10)
        {
            return;
        }
        else
        {
            // 对应不能点击的二级按钮
            if (_number == 16 || _number == 20)
            {
                return;
            }
		
            else
            {
                functionClicks[10].GetComponent<UIButton>().onReleaseEvent();
                gameplayManager.sdkLeftDownFlag = true;
                gameplayManager.sdkLeftUpFlag = false;
                gameplayManager.sdkRightDownFlag = false;
                gameplayManager.sdkRightUpFlag = false;
            }
        }
    }

    public void KeyCode_leftUp()
    {

        gameplayManager.sdkLeftDownFlag = false;
        gameplayManager.sdkLeftUpFlag = true;
        gameplayManager.sdkRightDownFlag = false;
        gameplayManager.sdkRightUpFlag = false;
    }

    public void KeyCode_rightDown()
    {
        // Same guard as the left press; a valid number releases functionClicks[11].
        if (_number < 10)
        {
            return;
        }
        else
        {
            // 对应不能点击的二级按钮
            if (_number == 16 || _number == 20)
            {
                return;
            }
		
            else
            {
                functionClicks[11].GetComponent<UIButton>().onReleaseEvent();
                
                gameplayManager.sdkLeftDownFlag = false;
                gameplayManager.sdkLeftUpFlag = false;
                gameplayManager.sdkRightDownFlag = true;
                gameplayManager.sdkRightUpFlag = false;
            }
        }
    }

    public void KeyCode_rightUp()
    {
        gameplayManager.sdkLeftDownFlag = false;
        gameplayManager.sdkLeftUpFlag = false;
        gameplayManager.sdkRightDownFlag = false;
        gameplayManager.sdkRightUpFlag = true;
    }
    public static int part = 1;
    public static int _number;

    /// <summary>
    /// 用于记录父类
    /// </summary>
    private ButtonFunction ParentFunction = null;
    public void Receive(int number)
    {
        _number = number;
        // number must be inside buttonClicks; an index out of range throws before the null check.
        if (buttonClicks[number] != null)
        {
            gameObject.transform.Find("JiaoDianKuang").gameObject.SetActive(true);
            this.transform.SetParent(buttonClicks[number].transform);
            ButtonFunction btnFun = buttonClicks[number].transform.GetComponent<ButtonFunction>();
            this.transform.localScale = new Vector3(btnFun.scaleX, btnFun.scaleY, transform.localScale.z);
            this.transform.localPosition = new Vector3(btnFun.posX, btnFun.posY, transform.localPosition.z);
        }
        else
        {
            gameObject.transform.Find("JiaoDianKuang").gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 确认键001
    /// </summary>
    public void KeyCode_confirm()
    {
        // _number starts at 0, so a confirm before any Receive targets index 0; inactive targets
        // are ignored.
        if (_number < 0)
        {
            return;
        }
        if(!functionClicks[_number].gameObject.activeInHierarchy)
        {
            return;
        }
        functionClicks[_number].onReleaseEvent(functionClicks[_number]);



    }
    public void KeyCode_cancel()
    {

    }

}
