// Stand-in for UnityEngine.AudioSource (Unity engine): no audio output; it keeps its clip, volume, loop and
// playing state as the game's audio manager sets them.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float m_Volume = 1f;
        bool m_Paused;

        public AudioClip clip { get; set; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public float time { get; set; }

        public void Play() { isPlaying = clip != null; m_Paused = false; time = 0f; }
        public void Stop() { isPlaying = false; m_Paused = false; time = 0f; }
        public void Pause() { if (isPlaying) { isPlaying = false; m_Paused = true; } }
    }
}
