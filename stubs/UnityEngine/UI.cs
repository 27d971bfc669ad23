// Stand-in for the game engine's UI and audio mixer namespaces: a Text prints its new text.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value = "";

        public string text
        {
            get => value;
            set
            {
                this.value = value;
                Console.WriteLine(gameObject.name + " text: " + value);
            }
        }
    }

    public class Button : Behaviour
    {
    }
}

namespace UnityEngine.Audio
{
    // Only the namespace is used.
    public class AudioMixer : Object
    {
    }
}
