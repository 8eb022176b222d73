/*
 * Holds the per-reel visual and sound settings for one anticipator: speed, background, highlight,
 * foreground, timings, sounds and icon data. None (-1) marks a setting as unset. The constructor
 * sets every int setting to None but leaves AnticipatorId, GameFieldIndex and ReelIndex at 0.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data
{
    public class AnticipatorState
    {
        public const int None = -1;
        
        public int AnticipatorId;
        public int GameFieldIndex;
        public int ReelIndex;
        public int Speed;
        public int Background;
        public int Highlight;
        public int Foreground;
        public int AdditionalTimeInContinuous;
        public int AnticipationAccelerateTime;
        public int SoundStopReel;
        public int StoppedIconAnim;
        public int Sound;
        public LowLevelDto LowLevelData;
        public ReelLinePositionIconInfo[] FeaturedIconInfos;

        public AnticipatorState()
        {
            Background = None;
            Highlight = None;
            Foreground = None;
            Speed = None;
            Sound = None;
            AdditionalTimeInContinuous = None;
            SoundStopReel = None;
            StoppedIconAnim = None;
            AnticipationAccelerateTime = None;
        }

        /// <summary>
        /// LowLevelData is deep-copied through its own Clone. Array.Clone gives FeaturedIconInfos a
        /// new array with the same elements, so reference-type elements stay shared between the two
        /// states.
        /// </summary>
        public AnticipatorState Clone()
        {
            return new AnticipatorState()
            {
                AnticipatorId = AnticipatorId,
                GameFieldIndex = GameFieldIndex,
                ReelIndex = ReelIndex,
                Speed = Speed,
                Background = Background,
                Highlight = Highlight,
                Foreground = Foreground,
                AdditionalTimeInContinuous = AdditionalTimeInContinuous,
                AnticipationAccelerateTime = AnticipationAccelerateTime,
                SoundStopReel = SoundStopReel,
                StoppedIconAnim = StoppedIconAnim,
                Sound = Sound,
                LowLevelData = LowLevelData.Clone(),
                FeaturedIconInfos = (ReelLinePositionIconInfo[])FeaturedIconInfos.Clone()
            };
        }
    }
}
