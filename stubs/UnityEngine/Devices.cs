// Stand-in for the Unity engine (not Unity's code): the physics, animation and audio components
// that the scripts use. No device is driven: a played sound is printed.
using System;

namespace UnityEngine
{
    // A sphere of this radius at the object's position; Engine.Step reports new overlaps.
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    // A blank placeholder for the sound's data: only its name.
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("sound " + clip.name + " at " + position);
        }
    }
}
