// Stand-in for XNA Framework 3.1 (Microsoft.Xna.Framework.Audio): XACT audio that plays nothing.
// Not Microsoft's code: written from the game's calls. The engine and banks open no files; each cue
// played is noted by name for the renderer to print, and each category keeps the volume it is given.
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Audio
{
    public class AudioEngine
    {
        readonly Dictionary<string, AudioCategory> categories = new Dictionary<string, AudioCategory>();

        public AudioEngine(string settingsFile) { }

        public AudioCategory GetCategory(string name)
        {
            if (!categories.ContainsKey(name)) { categories[name] = new AudioCategory(); }
            return categories[name];
        }
    }

    public class AudioCategory
    {
        internal float Volume;
        public void SetVolume(float volume) { Volume = volume; }
    }

    public class WaveBank
    {
        public WaveBank(AudioEngine audioEngine, string waveBankFile) { }
    }

    public class SoundBank
    {
        public SoundBank(AudioEngine audioEngine, string soundBankFile) { }
        public Cue GetCue(string name) { return new Cue(name); }
        public void PlayCue(string name) { GetCue(name).Play(); }
    }

    public enum AudioStopOptions { AsAuthored, Immediate }

    public class Cue
    {
        readonly string name;

        internal Cue(string name) { this.name = name; }
        internal bool IsPlaying;

        public void Play()
        {
            IsPlaying = true;
            Screen.Note("cue " + name);
        }

        public void Stop(AudioStopOptions options) { IsPlaying = false; }
    }
}
