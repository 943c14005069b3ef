// Stand-in for the Unity components that the game's scripts use for sound, effects and sprites:
// nothing is heard or drawn, but what the scripts set is kept so that it can be read.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 0.3f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        double until = -1;

        // A disabled source plays nothing, as in Unity.
        public void Play()
        {
            if (enabled && clip != null)
            {
                until = Engine.now + clip.length;
            }
        }

        public bool isPlaying => enabled && Engine.now < until;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class SpriteRenderer : Component
    {
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        float low, high = 1f, now;

        public float minValue
        {
            get => low;
            set { low = value; this.value = now; }
        }

        public float maxValue
        {
            get => high;
            set { high = value; this.value = now; }
        }

        public float value
        {
            get => now;
            set => now = value < low ? low : value > high ? high : value;
        }
    }
}

// Only `using` lines of the scripts name these two namespaces; a type must stand in each for the
// name to exist.
namespace UnityEngine.EventSystems
{
    internal static class Placeholder
    {
    }
}

namespace UnityEngine.Advertisements
{
    internal static class Placeholder
    {
    }
}
