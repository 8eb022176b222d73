/*
 * Builds the win-line animations for this slot's bonus flow on top of a base bonus animation
 * component. The win-line step plays the named "Win Lines" feature animation and then the active
 * win icons, taken from the reel engine whose index the configuration gives as the default. The
 * step after win lines is skipped when the response carries no free spins. Win icon positions come
 * only from win lines that contain scatter or wild icon ids. SetConfig must run before any
 * override is used, because each one reads the configuration.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game486.Slot.AnimationComponents;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Games.Game516.Slot.Animations
{
    public class Episodes2BonusAnimationComponent : HighLifeDiamondsBonusAnimationComponent
    {
        private readonly DefaultMultiEngineReelEngineComponent _reelEngineComponent;
        /// <summary>
        /// Null until SetConfig is called; every override below dereferences it.
        /// </summary>
        private ISlotComponents516Configuration _configuration;

        public Episodes2BonusAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            MegaWinPopupComponent megaWinComponent,
            AnimationPlayerComponent animationPlayer,
            DefaultMultiEngineReelEngineComponent reelEngineComponent)
            : base(machinesEventAggregator,
                   reelsAnimationBuilderComponent,
                   megaWinComponent,
                   animationPlayer)
        {
            _reelEngineComponent = reelEngineComponent;
        }

        public void SetConfig(ISlotComponents516Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override AbstractIntervalAction GetWinLineFeatureAnimation(SpinResponseEx currentResponse)
        {
            // The feature animation and the win-icon animation are combined in a series, with the
            // engine looked up by the configured DefaultEngine index.
            return new SeriesAction(
                FeaturesEventDto.GetAnimationById("Win Lines", "General win lines Set"),
                GetActiveWinIconsAnimation(currentResponse, _reelEngineComponent.ReelEngines[_configuration.DefaultEngine]));
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines() 
        {
            // FreeSpinsAmount is cast to int, so any fractional part is dropped before the check,
            // and both counters must be zero for the skip.
            if ((int)CurrentResponse.FreeSpinsAmount == 0 && CurrentResponse.TotalFreeSpins == 0)
            {
                // A zero-length empty action lets the caller keep its sequence without playing
                // anything.
                return new EmptyIntervalAction(0);
            }

            return base.GetFeatureAnimationAfterWinLines();
        }
        protected override List<ReelLinePositionIconInfo> GetWinIconPositionInfos(SpinResponseEx currentResponse)
        {
            // Scatter ids are added first and wild ids second; the command receives the combined
            // list.
            var iconIds = new List<int>();
            iconIds.AddRange(_configuration.ScatterIcons);
            iconIds.AddRange(_configuration.WildIconsIds);

            return new GetReelLinePositionIconInfosByIconIdFromWinLinesCommand(currentResponse, iconIds).GetCommandResult();
        }
    }
}
