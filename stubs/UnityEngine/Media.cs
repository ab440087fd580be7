// Stand-in for Unity's engine, which cannot run here: 2D physics, audio, the animator and the UI.
// The screen is plain: a line on standard output for each change that would be seen or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // A box of size centred on its object.
    public class Collider2D : Component
    {
        public Vector3 size = new Vector3(1, 1, 0);
        public bool isTrigger;

        internal bool Overlaps(Collider2D other, float drop)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - drop - b.y) * 2 < size.y + other.size.y;
        }
    }

    // Its object falls at a steady speed unless it stands on a collider that is not a trigger.
    public class Rigidbody2D : Component
    {
        internal const float fallSpeed = 6;
    }

    // A blank placeholder made by the host.
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        double? started;

        public bool isPlaying => started != null && (loop || Engine.realTime - started < clip.length);

        public void Play()
        {
            started = Engine.realTime;
            Console.WriteLine("plays " + clip.name);
        }
    }

    public class Animator : Component
    {
        public string state;
        public List<(string state, float time, string method)> events = new List<(string, float, string)>();
        float time;

        public void SetTrigger(string name)
        {
            state = name;
            time = 0;
        }

        // An event whose time passes calls its method on the behaviours of the animator's object.
        internal void Advance()
        {
            float from = time;
            time += Time.deltaTime;
            foreach (var e in events)
                if (e.state == state && e.time >= from && e.time < time)
                    gameObject.Send(e.method);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set
            {
                // Unity clamps fillAmount to 0…1; this stub keeps any value.
                if (value != fill)
                    Console.WriteLine($"{gameObject.name} {value:0.###}");
                fill = value;
            }
        }
    }

    public class Text : Component
    {
        string shown = "";

        public string text
        {
            get => shown;
            set
            {
                if (value != shown)
                    Console.WriteLine(value);
                shown = value;
            }
        }
    }
}
