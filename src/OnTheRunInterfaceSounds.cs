/*
 * Plays the click clip at this object's own position when a click sound is asked for. Click is the
 * only sound type, and the static instance is whichever component woke last.
 */
using UnityEngine;

public class OnTheRunInterfaceSounds : MonoBehaviour
{
    public enum InterfaceSoundsType
    {
        Click
    }

    protected static OnTheRunInterfaceSounds instance = null;
    public AudioClip click;

    public static OnTheRunInterfaceSounds Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void PlayGeneralInterfaceSound(InterfaceSoundsType type)
    {
        if (type == InterfaceSoundsType.Click)
            AudioSource.PlayClipAtPoint(click, transform.position);
    }
}
