/*
 * What the game asks of the audio player: how a sound or music name becomes a file path.
 */
using System;

namespace pellanix.assets
{
    public interface IAudioManager
    {
        void SetSoundPathProxy(Func<string, string> proxy);

        void SetMusicPathProxy(Func<string, string> proxy);
    }
}
