// A stand-in for the game engine, written from what the scripts in src/ call: the audio mixer keeps
// its values and its current snapshot; nothing is heard.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public Dictionary<string, float> values = new Dictionary<string, float>();
        Dictionary<string, AudioMixerSnapshot> snapshots = new Dictionary<string, AudioMixerSnapshot>();
        public AudioMixerSnapshot currentSnapshot;

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }

        public AudioMixerSnapshot FindSnapshot(string name)
        {
            if (!snapshots.TryGetValue(name, out AudioMixerSnapshot s))
                snapshots[name] = s = new AudioMixerSnapshot { name = name, audioMixer = this };
            return s;
        }
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer;
        public void TransitionTo(float timeToReach) { audioMixer.currentSnapshot = this; }
    }
}
