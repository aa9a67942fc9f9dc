using UnityEngine;

/// <summary>
/// A tappable button. Its events send the signals named here up the hierarchy with the button, so
/// the page that holds it handles them.
/// </summary>
public class UIButton : MonoBehaviour
{
    public string onReleaseSignal;
    public string onMouseOverSignal;

    public void onReleaseEvent(UIButton button = null)
    {
        SendMessageUpwards(onReleaseSignal, button ?? this, SendMessageOptions.DontRequireReceiver);
    }

    public void onMouseOverEvent(UIButton button)
    {
        SendMessageUpwards(onMouseOverSignal, button, SendMessageOptions.DontRequireReceiver);
    }
}
