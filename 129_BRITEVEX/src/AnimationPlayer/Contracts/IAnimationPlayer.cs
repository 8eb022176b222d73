/*
 * A disposable IChannelControllable with player-wide Play, Pause and Resume added.
 */
using System;

namespace BRITEVEX.AnimationPlayer.Contracts
{
    public interface IAnimationPlayer : IChannelControllable, IDisposable
    {
        void Play();

        void Pause();

        void Resume();
    }
}
