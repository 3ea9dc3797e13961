using System.Collections.Generic;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.superTween;
using UnityEngine;

namespace Assets.Scripts.lib.audio
{
    /// <summary>
    /// Plays the background music, the sound effects and the story voices on a hidden object that
    /// survives scene loads. Clips come from AudioFactory by asset path. The music and effect
    /// switches of the settings are kept on the device (LocalSettingData); both are on at first.
    /// </summary>
    public class AudioPlay : MonoBehaviour
    {
        private const string MUSIC_PLAY_KEY = "AudioPlay_isMusicPlay";
        private const string EFFECT_PLAY_KEY = "AudioPlay_isEffectPlay";

        /// <summary>
        /// Time a voice takes to fade out in StopAvgVoice.
        /// </summary>
        private const float VOICE_FADE_TIME = 0.5f;

        private static AudioPlay _Instance;

        private AudioSource musicSource;
        private AudioSource effectSource;
        private Dictionary<AvgVoiceType, AudioSource> voiceSources = new Dictionary<AvgVoiceType, AudioSource>();
        private Dictionary<AvgVoiceType, int> voiceFadeIds = new Dictionary<AvgVoiceType, int>();
        private string musicPath;
        private float voiceVolume = 1;

        public bool isMusicPlay { get; private set; }

        public bool isEffectPlay { get; private set; }

        public static AudioPlay Instance
        {
            get
            {
                if (_Instance == null)
                {
                    GameObject go = new GameObject("AudioPlay");
                    DontDestroyOnLoad(go);
                    _Instance = go.AddComponent<AudioPlay>();
                    _Instance.Init();
                }
                return _Instance;
            }
        }

        private void Init()
        {
            musicSource = gameObject.AddComponent<AudioSource>();
            musicSource.loop = true;
            effectSource = gameObject.AddComponent<AudioSource>();
            isMusicPlay = !LocalSettingData.HasKey(MUSIC_PLAY_KEY) || LocalSettingData.GetInt(MUSIC_PLAY_KEY) == 1;
            isEffectPlay = !LocalSettingData.HasKey(EFFECT_PLAY_KEY) || LocalSettingData.GetInt(EFFECT_PLAY_KEY) == 1;
        }

        /// <summary>
        /// Plays the clip as the looping background music; the music already playing goes on when
        /// it is the same clip. With music switched off the clip is only remembered.
        /// </summary>
        public void PlayMusic(string _path)
        {
            if (_path == musicPath)
            {
                return;
            }
            musicPath = _path;
            AudioFactory.Instance.GetClip(_path, delegate (AudioClip _clip)
            {
                // A later request has taken the music's place meanwhile.
                if (musicPath != _path)
                {
                    return;
                }
                musicSource.clip = _clip;
                if (isMusicPlay)
                {
                    musicSource.Play();
                }
            });
        }

        public void SetMusicVolume(float _volume)
        {
            musicSource.volume = _volume;
        }

        public void SetIsMusicPlay(bool _value)
        {
            isMusicPlay = _value;
            LocalSettingData.SetInt(MUSIC_PLAY_KEY, _value ? 1 : 0);
            if (_value)
            {
                if (musicSource.clip != null)
                {
                    musicSource.Play();
                }
            }
            else
            {
                musicSource.Stop();
            }
        }

        /// <summary>
        /// Plays the clip once over whatever else sounds; nothing while effects are switched off.
        /// </summary>
        public void PlayEffect(string _path)
        {
            if (!isEffectPlay)
            {
                return;
            }
            AudioFactory.Instance.GetClip(_path, delegate (AudioClip _clip)
            {
                if (isEffectPlay && _clip != null)
                {
                    effectSource.PlayOneShot(_clip);
                }
            });
        }

        public void SetEffectVolume(float _volume)
        {
            effectSource.volume = _volume;
        }

        /// <summary>
        /// Switches the effects and the voices on or off; off stops the ones sounding.
        /// </summary>
        public void SetIsEffectPlay(bool _value)
        {
            isEffectPlay = _value;
            LocalSettingData.SetInt(EFFECT_PLAY_KEY, _value ? 1 : 0);
            if (!_value)
            {
                effectSource.Stop();
                foreach (AvgVoiceType voiceType in new List<AvgVoiceType>(voiceSources.Keys))
                {
                    StopAvgVoiceNow(voiceType);
                }
            }
        }

        /// <summary>
        /// Plays a story voice on the channel of its kind, replacing the voice there; the loop
        /// voice repeats. Voices count as effects for the switch.
        /// </summary>
        public void PlayAvgVoice(string _path, AvgVoiceType _voiceType)
        {
            if (!isEffectPlay)
            {
                return;
            }
            AudioSource source = GetVoiceSource(_voiceType);
            StopFade(_voiceType);
            AudioFactory.Instance.GetClip(_path, delegate (AudioClip _clip)
            {
                source.clip = _clip;
                source.loop = _voiceType == AvgVoiceType.LoopVoice;
                source.volume = voiceVolume;
                source.Play();
            });
        }

        public void SetAvgVoiceVolume(float _volume)
        {
            voiceVolume = _volume;
            foreach (AudioSource source in voiceSources.Values)
            {
                source.volume = _volume;
            }
        }

        /// <summary>
        /// Fades the voice of that kind out, then stops it.
        /// </summary>
        public void StopAvgVoice(AvgVoiceType _voiceType)
        {
            AudioSource source;
            if (!voiceSources.TryGetValue(_voiceType, out source) || !source.isPlaying)
            {
                return;
            }
            StopFade(_voiceType);
            voiceFadeIds[_voiceType] = SuperTween.Instance.To(source.volume, 0, VOICE_FADE_TIME, delegate (float _value)
            {
                source.volume = _value;
            }, delegate ()
            {
                voiceFadeIds.Remove(_voiceType);
                source.Stop();
                source.volume = voiceVolume;
            });
        }

        public void StopAvgVoiceNow(AvgVoiceType _voiceType)
        {
            AudioSource source;
            if (!voiceSources.TryGetValue(_voiceType, out source))
            {
                return;
            }
            StopFade(_voiceType);
            source.Stop();
            source.volume = voiceVolume;
        }

        private void StopFade(AvgVoiceType _voiceType)
        {
            int id;
            if (voiceFadeIds.TryGetValue(_voiceType, out id))
            {
                SuperTween.Instance.Remove(id);
                voiceFadeIds.Remove(_voiceType);
            }
        }

        private AudioSource GetVoiceSource(AvgVoiceType _voiceType)
        {
            AudioSource source;
            if (!voiceSources.TryGetValue(_voiceType, out source))
            {
                source = gameObject.AddComponent<AudioSource>();
                voiceSources.Add(_voiceType, source);
            }
            return source;
        }
    }
}
