/*
 * Extends the game state machine with two hooks. Spin-response analysis is delegated to an
 * injected analyzer and runs as a background task tied to the component's dispose token. Icon
 * replacement uses an optional replacer and falls back to the base behaviour when none is set. The
 * replacer receives a context holding the response's view reels, the response and the switcher.
 */
using System;
using Monosyne.Ext;
using BRITEVEX.Machines.Models;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Performance.BurstFunctionality.Contracts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.Transitions;
using BRITEVEX.Machines.Utils;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.Model.Game;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.BurstSpins;
using BRITEVEX.Machines.Libraries.Anticipators.Components;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Components;
using BRITEVEX.Machines.Slots.Games.Common.Features.Common;
using BRITEVEX.Machines.Slots.Games.Common.FreespinsEntranceController;
using BRITEVEX.Machines.Slots.Games.Common.Progressive;
using BRITEVEX.Machines.Slots.Games.Common.Wings;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    [Obsolete("use DataDrivenStateMachineWithValidatorComponent instead")]
    public class DataDrivenGameStateMachineComponent : GameStateMachineComponent
    {
        /// <summary>
        /// Receives every spin response in AnalyzeResponse, together with the response currently
        /// held by the request maker.
        /// </summary>
        protected readonly IAnalyzeResponse FeatureBuilderComponent;

        public DataDrivenGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, 
            IAnalyzeResponse featureBuilderComponent, ICommandFactory commandFactory, 
            FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, commandFactory, featureManagerComponent)
        {
            FeatureBuilderComponent = featureBuilderComponent;
        }

        /// <summary>
        /// Leaving this null keeps the base icon replacement. Once set, it fully replaces the base
        /// logic.
        /// </summary>
        public IIconReplacer IconReplacer { get; set; }

        protected override bool TryIconReplacement(SpinResponseEx response)
        {
            if (IconReplacer != null)
            {
                // The replacer's result is returned as-is, so it decides whether replacement
                // happened.
                return IconReplacer.TryReplaceIcons(CreateIconReplaceContext(response));
            }

            return base.TryIconReplacement(response);
        }

        protected override Task AnalyzeResponse(SpinResponseEx currentResponse)
        {
            // The analysis runs on a task that the dispose token can cancel, and the returned task
            // lets the caller await completion.
            return Core.Utils.TaskUtils.Run(() =>
            {
                FeatureBuilderComponent.AnalyzeResponse(
                    currentResponse,
                    GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse);
            }, DisposeToken);
        }

        private IconReplaceContext CreateIconReplaceContext(SpinResponseEx response)
        {
            // The free-spins depth is always 0 here, whatever state the response describes.
            var freeSpinsDepth = 0;
            return new IconReplaceContext(response.ViewReels, response, Switcher, freeSpinsDepth);
        }

    }



}
