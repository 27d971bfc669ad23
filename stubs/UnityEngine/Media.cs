// Stand-in for the game engine's renderer and speaker: what a player would see or hear is printed,
// one line each, naming the object.
using System;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            Console.WriteLine(gameObject.name + " trigger: " + name);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (enabled)
                Console.WriteLine(gameObject.name + " sound: " + clip.name);
        }
    }
}
