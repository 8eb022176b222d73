/*
 * Chooses a stop sound keyed directly by the stopped reel's index under the stopped-sound
 * anticipator id, with no counting of earlier reels. It always passes true as the base presenter's
 * vibration flag.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound
{
    public abstract class StoppedReelSoundAnticipatorPresenterBase : Base.BaseSoundAnticipatorStopReelPresenter
    {
        protected StoppedReelSoundAnticipatorPresenterBase(int[] anticipatorsIds) : base(anticipatorsIds, true)
        {
        }

        protected override SoundPlayerNode GetAnticipatorSoundObject(
            AnticipationEvent stoppedReelEvent,
            int soundOfStoppedSoundAnticipatorId,
            int stoppedReelIndex,
            int anticipatorId)
        {
            // Both keys must exist. A sound map holding reels 0 and 4 returns null for reel 2, and
            // an unknown anticipator id also returns null.
            if (Sounds.ContainsKey(soundOfStoppedSoundAnticipatorId) &&
                Sounds[soundOfStoppedSoundAnticipatorId].ContainsKey(stoppedReelIndex))
            {
                return Sounds[soundOfStoppedSoundAnticipatorId][stoppedReelIndex];
            }

            return null;
        }
    }
}
