/*
 * Turns one low-level DTO into an AnticipatorState. Convert copies the ids and the DTO, collects
 * the reel's target icons from the spin response, then runs a handler for each flag set on the DTO
 * in a fixed order. Each handler writes the anticipator id or config timing values into particular
 * state channels. The handlers are protected virtual, so a subclass can change one channel while
 * keeping Convert's sequence.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic
{
    public class AnticipationDtoConvertorBase : IAnticipationDtoConvertor
    {
        public AnticipatorState Convert(AnticipationDtoConvertorContext context)
        {
            var anticipatorState = new AnticipatorState();
            anticipatorState.AnticipatorId = context.AnticipationId;
            anticipatorState.GameFieldIndex = context.LowLevelDto.GameFieldIndex;
            anticipatorState.ReelIndex = context.LowLevelDto.ReelIndex;
            anticipatorState.LowLevelData = context.LowLevelDto;
            anticipatorState.FeaturedIconInfos = CalculateFeaturedIconInfos(context);

            // Flags are checked independently, so several handlers may run on one state; the order
            // matters because HandleDeactivate runs last and overwrites the Background and
            // Foreground that HandleIconAppeared set.
            if (context.LowLevelDto.IsIconAppeare)
            {
                HandleIconAppeared(anticipatorState, context);
            }
            if (context.LowLevelDto.IsIconAppeareOnCurrentReel)
            {
                HandleIconAppearedOnCurrentReel(anticipatorState, context);
            }
            if (context.LowLevelDto.IsAnticipationOnRestReel)
            {
                HandleAnticipationOnRestReel(anticipatorState, context);
            }
            if (context.LowLevelDto.IsAnticipationOnNextReel)
            {
                HandleAnticipationOnNextReel(anticipatorState, context);
            }
            if (context.LowLevelDto.IsDeactivate)
            {
                HandleDeactivate(anticipatorState, context);
            }
            return anticipatorState;
        }

        /// <summary>
        /// The sound presenter plays a stop sound only when SoundStopReel equals its own
        /// anticipator id, so this is what enables the stop sound.
        /// </summary>
        protected virtual void HandleIconAppeared(AnticipatorState state,
                                                  AnticipationDtoConvertorContext context)
        {
            state.Background = context.AnticipationId;
            state.Foreground = context.AnticipationId;
            state.SoundStopReel = context.AnticipationId;
        }

        protected virtual void HandleIconAppearedOnCurrentReel(AnticipatorState state,
                                                               AnticipationDtoConvertorContext context)
        {
            state.StoppedIconAnim = context.AnticipationId;
        }

        /// <summary>
        /// Speed comes from the config's SpinSpeed rather than the anticipator id.
        /// </summary>
        protected virtual void HandleAnticipationOnRestReel(AnticipatorState state,
                                                            AnticipationDtoConvertorContext context)
        {
            state.Sound = context.AnticipationId;
            state.Speed = context.Config.SpinSpeed;
        }

        /// <summary>
        /// Timing values are copied from the config, while Highlight gets the anticipator id.
        /// </summary>
        protected virtual void HandleAnticipationOnNextReel(AnticipatorState state,
                                                            AnticipationDtoConvertorContext context)
        {
            state.AdditionalTimeInContinuous = context.Config.AdditionalTimeInContinuous;
            state.AnticipationAccelerateTime = context.Config.AnticipationAccelerateTime;
            state.Highlight = context.AnticipationId;
        }

        /// <summary>
        /// The background presenter reads -1 as no background, so a deactivated reel hides the
        /// background shown on the previous reel.
        /// </summary>
        protected virtual void HandleDeactivate(AnticipatorState state,
                                                AnticipationDtoConvertorContext context)
        {
            state.Background = -1;
            state.Foreground = -1;
        }

        /// <summary>
        /// Example: with TargetIconIds [5, 7] and icons 5, 3 and 7 on this field and reel, the
        /// result holds the two infos for 5 and 7, in response order.
        /// </summary>
        private static ReelLinePositionIconInfo[] CalculateFeaturedIconInfos(AnticipationDtoConvertorContext context)
        {
            var currentReelIndex = context.LowLevelDto.ReelIndex;
            var currentGameFieldIndex = context.LowLevelDto.GameFieldIndex;
            var targetIconIds = context.Config.TargetIconIds;
            // Icons are matched by game field and reel index.
            return context.Response.Icons.Where(icon => icon.GameFieldIndex == currentGameFieldIndex && icon.ReelIndex == currentReelIndex).Where(icon => targetIconIds.Contains(icon.IconId)).ToArray();
        }
    }
}
