/*
 * Chooses a stop sound for a stopped reel by its position in the sequence of reels that carry the
 * same stop-sound anticipator. The first such reel uses the sound keyed 0, the second the sound
 * keyed 1, and so on. Returns null when Sounds has no entry for the anticipator id or for that
 * order index.
 */
using System.Collections.Generic;
using EventBus;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound
{
    public abstract class StoppedOrderReelSoundAnticipatorPresenterBase : BaseSoundAnticipatorStopReelPresenter
    {
        protected StoppedOrderReelSoundAnticipatorPresenterBase(int[] anticipatorsIds, bool isWithVibration = true) : base(anticipatorsIds, isWithVibration)
        {
        }

        protected override SoundPlayerNode GetAnticipatorSoundObject(
            AnticipationEvent stoppedReelEvent,
            int soundOfStoppedSoundAnticipatorId,
            int stoppedReelIndex,
            int anticipatorId)
        {
            // The order index is computed before any lookup. A value of -1 is never a dictionary
            // key here, so it falls through to null.
            var orderIndex = GetOrderIndex(stoppedReelEvent.States, stoppedReelIndex, anticipatorId);
            if (Sounds.ContainsKey(anticipatorId) && Sounds[anticipatorId] != null)
            {
                if (Sounds[anticipatorId].ContainsKey(orderIndex) && Sounds[anticipatorId][orderIndex] != null)
                {
                    return Sounds[soundOfStoppedSoundAnticipatorId][orderIndex];
                }
            }

            return null;
        }

        private int GetOrderIndex(List<AnticipatorState> states, int stoppedReelIndex, int andicipatorId)
        {
            var result = -1;
            // Counts matching SoundStopReel values from stoppedReelIndex down to 0, starting at
            // -1, so the result is zero-based. Example: for values {5,-1,5,5} and id 5, reel 3
            // gives 2 and reel 1 gives 0. States must hold an entry for every reel up to
            // stoppedReelIndex.
            for (int i = stoppedReelIndex; i >= 0; i--)
            {
                var anticipatorSoundStopReelId = states[i].SoundStopReel;
                if (anticipatorSoundStopReelId != -1 && anticipatorSoundStopReelId == andicipatorId)
                {
                    result++;
                }
            }

            return result;
        }
    }
}
