/*
 * A scene singleton that registers itself in Awake and relays effect toggles to subscribers
 * through events. Among the events, only the acceleration one is raised by a method here; a
 * private helper finds and caches the PlayerFx component on the object tagged "Player".
 */
using UnityEngine;

[AddComponentMenu("OnTheRun/SuperWingsEventManager")]
public class SuperWingsEventsManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so if several instances exist, the last one to wake replaces the earlier
    /// ones.
    /// </summary>
    public static SuperWingsEventsManager Instance = null;

    public delegate void PlayerFxDelegate(bool active);
    public event PlayerFxDelegate accFxDelegate;
    public event PlayerFxDelegate shieldFxDelegate;
    public event PlayerFxDelegate laserFxDelegate;
    public event PlayerFxDelegate hitFxDelegate;
    public event PlayerFxDelegate explorsionFxDelegate;


    public delegate void BossFxDelegate(string arg1);
    public event BossFxDelegate bossFxDelegate;


    public delegate void PlayerAnimateDelegate(string arg1);
    public event PlayerAnimateDelegate payerAnimateDelegate;


    public delegate void BossAnimateDelegate(string arg1);
    public event BossAnimateDelegate bossAnimateDelegate;

    public GameObject amateurPopupObject;
    public GameObject amateurPopupTextObjectL;
    public GameObject amateurPopupTextObjectR;

    // Reference to the game play manager;
    protected OnTheRunGameplay gameplayManager;
    protected OnTheRunEnvironment environmentManager;

    protected PlayerFx playerFx;


    void Awake()
    {
        SuperWingsEventsManager.Instance = this;
    }

    // Use this for initialization
    void Start () {
    
    }

    public void playerAcc(bool active) {
        // The event is null when nothing has subscribed, and invoking it then would throw.
        if (accFxDelegate != null)
            accFxDelegate(active);
    }

    void myFunciton2(string s) {
        // Unity's bool conversion also treats a destroyed component as false, so the tag search
        // runs again after destruction instead of on every call.
        if (!playerFx)
		{
            playerFx =  GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerFx>();
        }
    }

}
