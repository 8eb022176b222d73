/*
 * Plays the win animation on the icons of a personal-jackpot combination as a feature with a
 * status. OnSpinResponse stores the first jackpot combination found in a spin response. Run later
 * maps that combination's positions onto the current regular spin's icons, builds one sequence of
 * sound and parallel icon animations, and plays it on an animation channel named by FeatureId.
 * Status is the state Run changes: it is set to Ran on entry and goes back to Idle either on an
 * early exit or in the channel-finished handler.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.Sounds.API;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.PopupsComponents.TopPopups.PersonalJackpots;

namespace BRITEVEX.MAAS.Machines.Games.Game528.Animations
{
    public class PersonalJackpotIconAnimationFeatureComponent : SlotComponentBase, IFeature
    {
        public FeatureStatus Status { get; } = new FeatureStatus();
        public FeatureIdentifier Identifier { get; } = new FeatureIdentifier(FeatureId, 0);
        /// <summary>
        /// Evaluates to the class name followed by "IFeature". It names both the feature Identifier
        /// and the animation channel, so every channel call in Run targets this one channel.
        /// </summary>
        public const string FeatureId = nameof(PersonalJackpotIconAnimationFeatureComponent) + nameof(IFeature);
        
        private readonly IChannelControllable _animationPlayer;
        private readonly DefaultMultiEngineReelEngineComponent _multiEngineReelEngineComponent;

        /// <summary>
        /// Reassigned on every spin response. It is null when that response has no jackpot
        /// combination, and then Run ends at once.
        /// </summary>
        private NreCombinationInfo _jackPotCombinationInfo;

        public PersonalJackpotIconAnimationFeatureComponent(AnimationPlayerComponent animationPlayerComponent,
            DefaultMultiEngineReelEngineComponent multiEngineReelEngineComponent)
        {
            _multiEngineReelEngineComponent = multiEngineReelEngineComponent;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
            // Keeps only triggers of jackpot win type with trigger type "COMBINATION", and only
            // the first of them. Because the field is overwritten each time, a spin without such a
            // trigger clears a combination left from an earlier spin.
            _jackPotCombinationInfo = spinResponse.FeaturesTrigger
                .ByWinType(FeaturesType.FeatureJackPot)
                .ByTriggerType("COMBINATION")
                .GetValues<NreCombinationInfo>(FeaturesType.FeatureJackPot)
                .FirstOrDefault();
        }
        
        public void Run(string actionName = null)
        {
            // The status is set to Ran first. It returns to Idle either right away when there is
            // no combination or no icons, or when the channel finishes.
            Status.State = FeatureState.Ran;

            if (_jackPotCombinationInfo == null)
            {
                Status.State = FeatureState.Idle;
                return;
            }

            // The positions come from the stored combination, but the icons come from the
            // regular-spin response the state machine currently holds.
            var iconInfos = new GetIconInfosByPositionsOnViewReelsCommand(_jackPotCombinationInfo.positions, StateMachine.RegularSpin.CurrentResponse.Icons)
                .GetCommandResult<IReadOnlyList<ReelLinePositionIconInfo>>();

            // When the positions map to no icons, nothing is played and the state returns to Idle.
            if (iconInfos.Count > 0)
            {
                _animationPlayer.AddInChannel(FeatureId, GetJackPotIconsAnimation(iconInfos));
                // The finished handler is registered before PlayChannel, so it is already in place
                // when the channel completes and sets the status back to Idle.
                _animationPlayer.RegisterOnChannelFinished(FeatureId, (_) =>
                {
                    Status.State = FeatureState.Idle;
                });
                _animationPlayer.PlayChannel(FeatureId);
            }
            else
            {
                Status.State = FeatureState.Idle;
            }
        }

        public void TrySkip()
        {
        }

        /// <summary>
        /// Builds a series: an optional start sound, then all icon win animations in parallel, then
        /// an optional stop of that same sound. The stop therefore comes only after the whole
        /// parallel group.
        /// </summary>
        private AbstractIntervalAction GetJackPotIconsAnimation(IReadOnlyList<ReelLinePositionIconInfo> iconInfos)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            if (iconInfos.Count > 0)
            {
                // Each icon plays on the engine of its own field; the sound comes from the first
                // icon's symbol.
                var reelEngine = _multiEngineReelEngineComponent.ReelEngines[iconInfos[0].GameFieldIndex];
                var sound = reelEngine.IconModel.GetIconSound(iconInfos[0].IconId);

                // When the first icon's symbol has no sound, both sound steps are left out through
                // AddIf and the series holds only the animations.
                actionBuilder.AddIf(sound != null, new PlaySoundAction(sound));

                var parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();
                
                foreach (var iconInfo in iconInfos)
                {
                    parallelActionBuilder.Add(new PlayIconAnimationAction(_multiEngineReelEngineComponent.ReelEngines[iconInfo.GameFieldIndex], iconInfo, SlotConstants.AnimationNames.Win));
                }
                
                actionBuilder.AppendBuilder(parallelActionBuilder);
                
                actionBuilder.AddIf(sound != null, new StopSoundAction(sound));
            }

            // With an empty list this builds a series with no actions, but Run never calls it with
            // an empty list.
            return actionBuilder.Build();
        }
    }
}
