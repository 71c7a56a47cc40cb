// The stand-in for the Unity engine, not Unity: scenes, UI text and the audio mixer.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The stand-in's own: the builder of each build index, and the index last loaded.
        public static Dictionary<int, System.Action> scenes = new();
        public static int loaded;
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.objects.RemoveAll(g => !g.persistent);
            loaded = sceneBuildIndex;
            scenes[sceneBuildIndex]();
            foreach (var g in Engine.objects.ToArray())
                g.Awaken();
            foreach (var g in Engine.objects.ToArray().Where(Engine.objects.Contains))
                g.SendMessage("OnLevelWasLoaded", sceneBuildIndex);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        Dictionary<string, float> values = new();
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
