/*
 * Plays the explosion clip at a given world position when an explosion effect is asked for, and
 * plays nothing for any other object type. The static instance is whichever component woke last.
 */
using UnityEngine;

public class OnTheRunEffectsSounds : MonoBehaviour
{
    protected static OnTheRunEffectsSounds instance = null;
    public AudioClip explosion;

    public static OnTheRunEffectsSounds Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void PlayFxSoundInPosition(Vector3 position, OnTheRunObjectsPool.ObjectType type)
    {
        if (type == OnTheRunObjectsPool.ObjectType.Explosion)
            AudioSource.PlayClipAtPoint(explosion, position);
    }
}
