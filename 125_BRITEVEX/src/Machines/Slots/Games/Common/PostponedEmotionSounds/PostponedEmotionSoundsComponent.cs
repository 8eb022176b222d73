/*
 * Plays emotion sounds on reel stop only while ShouldPlay is true. A PostponedEmotionSoundsEvent
 * plays the sound for its own win amount whatever ShouldPlay is.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds
{
    public class PostponedEmotionSoundsComponent : EmotionsGameComponent
    {
        public bool ShouldPlay;

        public PostponedEmotionSoundsComponent(Monosyne.Game game, BetManager betManager) : base(game, betManager)
        {
            // Sets the multiplier that derived classes compare wins against unless they change it.
            Multiplier = 3;
        }

        protected override void OnReelStop(SpinResponseEx current, SpinResponseEx previous)
        {
            if (ShouldPlay)
            {
                Play(current.WinAmount);
            }
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is PostponedEmotionSoundsEvent ev)
            {
                Play(ev.WinAmount);
                // The event is consumed and not passed on to the base handler.
                return false;
            }

            return base.HandleEvent(e);
        }
    }
}
