using UnityEngine;

/// <summary>
/// The player's effects: shows the acceleration effect while SuperWingsEventsManager says so.
/// </summary>
public class PlayerFx : MonoBehaviour
{
    public GameObject accFx;

    void Start()
    {
        SuperWingsEventsManager.Instance.accFxDelegate += OnAccFx;
    }

    void OnAccFx(bool active)
    {
        accFx.SetActive(active);
    }
}
