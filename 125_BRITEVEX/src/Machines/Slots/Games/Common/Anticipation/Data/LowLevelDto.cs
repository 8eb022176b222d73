/*
 * Per-reel flags for anticipation on a game field: whether it runs on the rest or next reel,
 * whether an icon appeared, and deactivation. Clone copies every field, all value types, giving a
 * fully independent copy.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data
{
    public class LowLevelDto
    {
        public int GameFieldIndex;
        public int ReelIndex;
        public bool IsAnticipationOnRestReel;
        public bool IsAnticipationOnNextReel;
        public bool IsIconAppeare;
        public bool IsIconAppeareOnCurrentReel;
        public bool IsDeactivate;

        public LowLevelDto Clone()
        {
            return new LowLevelDto()
            {
                GameFieldIndex = GameFieldIndex,
                ReelIndex = ReelIndex,
                IsAnticipationOnRestReel = IsAnticipationOnRestReel,
                IsAnticipationOnNextReel = IsAnticipationOnNextReel,
                IsIconAppeare = IsIconAppeare,
                IsIconAppeareOnCurrentReel = IsIconAppeareOnCurrentReel,
                IsDeactivate = IsDeactivate,
            };
        }
    }
}
