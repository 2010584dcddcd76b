/*
 * Keeps the functions that turn a sound or music name into the path it is loaded from.
 */
using System;

namespace pellanix.assets
{
    public class AudioManager : Singleton<AudioManager>, IAudioManager
    {
        public static AudioManager Instance
        {
            get { return instance; }
        }

        private Func<string, string> soundPathProxy;
        private Func<string, string> musicPathProxy;

        public void SetSoundPathProxy(Func<string, string> proxy)
        {
            soundPathProxy = proxy;
        }

        public void SetMusicPathProxy(Func<string, string> proxy)
        {
            musicPathProxy = proxy;
        }
    }
}
