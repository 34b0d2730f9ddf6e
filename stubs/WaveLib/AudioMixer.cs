// Stand-in for WaveLib.AudioMixer, written from what 002's PJSIP phone calls: a recording mixer
// with one microphone line and a playback mixer with one wave-out line, whose volumes are kept
// in memory (no sound device); changing a volume raises the mixer's MixerLineChanged.
using System.Collections.Generic;

namespace WaveLib.AudioMixer
{
    public enum MIXERLINE_COMPONENTTYPE
    {
        SRC_MICROPHONE,
        SRC_WAVEOUT
    }

    public delegate void MixerLineChangeHandler(Mixer mixer, MixerLine line);

    public class MixerLine
    {
        private readonly Mixer mixer;
        private int volume;

        internal MixerLine(Mixer mixer, MIXERLINE_COMPONENTTYPE componentType)
        {
            this.mixer = mixer;
            ComponentType = componentType;
            volume = VolumeMax / 2;
        }

        public MIXERLINE_COMPONENTTYPE ComponentType { get; }
        public int VolumeMax { get { return 65535; } }

        public int Volume
        {
            get { return volume; }
            set
            {
                int newVolume = value < 0 ? 0 : value > VolumeMax ? VolumeMax : value;
                if (newVolume == volume)
                    return;
                volume = newVolume;
                mixer.OnLineChanged(this);
            }
        }
    }

    public class MixerLines : List<MixerLine>
    {
        public MixerLine GetMixerFirstLineByComponentType(MIXERLINE_COMPONENTTYPE componentType)
        {
            return Find(line => line.ComponentType == componentType);
        }
    }

    public class Mixer
    {
        internal Mixer(MIXERLINE_COMPONENTTYPE componentType)
        {
            UserLines.Add(new MixerLine(this, componentType));
        }

        public MixerLines UserLines { get; } = new MixerLines();

        public event MixerLineChangeHandler MixerLineChanged;

        internal void OnLineChanged(MixerLine line)
        {
            MixerLineChanged?.Invoke(this, line);
        }
    }

    public class Mixers
    {
        public Mixer Recording { get; } = new Mixer(MIXERLINE_COMPONENTTYPE.SRC_MICROPHONE);
        public Mixer Playback { get; } = new Mixer(MIXERLINE_COMPONENTTYPE.SRC_WAVEOUT);
    }
}
