/*
 * Supplies this game's feature animations for each phase of a spin by overriding the data-driven
 * free spins hooks: after the reels stop, during reel start, before win lines, and during and
 * after general win lines. OnInitialize creates the bonus game and wild collecting builders that
 * these hooks use, so the hooks depend on it having run. The bonus game series is appended before
 * win lines when the spin has no "Win Lines" feature, and in the after-general-win-lines hook
 * otherwise. Both paths finish by publishing EnableChoseBetPanel, which the bet selection panel
 * listens for. On the last free-spin round the win is taken out of the balance delta and published
 * as AddTotalWin.
 */
using ContentSystem.Animation;
using Monosyne.Actions;
// using Monosyne.Actions.Action; (a namespace the program does not hold; nothing of it is used here)
using Monosyne.Actions.Interval;
using Monosyne.Ext;
// using Monosyne.Math; (a namespace the program does not hold; nothing of it is used here)
using Monosyne.Reels;
using SF.Common.Utils;
using SF.View;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.EventAggregator;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Animation.Actions.Audio;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Actions.Advanced;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Enumerations;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Members;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.AnimationPlayer.Contracts;
using Monosyne.Scene.V3.Control;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Balance;
using Core.Controllers.Infra.Events;
using Messaging.Events;
using EventBus;
using global::EventBus.Extensions;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.Leaderboards;
using BRITEVEX.Machines.Slots.Games.Common.Round;
using BRITEVEX.Machines.Slots.Games.Common.FeatureSelect;
using BRITEVEX.Machines.Slots.Games.Common.Animation;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Actions.Interval.Default;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.IconAnimation;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Events.Networking.Leaderboard;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components;
using Monosyne.Async;

namespace BRITEVEX.Machines.Games.Game488.Slot.AnimationComponents
{
    public class ChasingFirefliesFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;
        /// <summary>
        /// Optional and may be null; every use checks it for null before reading HasBonusGames.
        /// </summary>
        private readonly IBonusGameStorage _bonusGameStorage;
        private readonly global::EventBus.IEventBusService _eventBusService;
        private readonly IBalanceProvider _balanceProvider;
        /// <summary>
        /// Both builders are created in OnInitialize and stay null until then.
        /// </summary>
        private ChasingFirefliesBonusGameAnimationBuilder _bonusGameAnimationBuilder;
        private ChasingFirefliesWildCollectingAnimationBuilder _wildCollectingAnimationBuilder;

        public ChasingFirefliesFreeSpinsAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            global::EventBus.IEventBusService eventBusService,
            IBalanceProvider balanceProvider,
            ArtEngineComponent artMainEngine = null,
            IBonusGameStorage bonusGameStorage = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _bonusGameStorage = bonusGameStorage;
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _balanceProvider = balanceProvider;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The bottom-panel enable action is created once here and handed to the bonus game
            // builder, which adds it to every bonus series it builds.
            _bonusGameAnimationBuilder = new ChasingFirefliesBonusGameAnimationBuilder(
                _eventBusService,
                GameEnvironment.SlotEventDispatcher,
                GameEnvironment,
                EnableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature", true));

            _wildCollectingAnimationBuilder = new ChasingFirefliesWildCollectingAnimationBuilder(GameEnvironment);
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var updatedStoXStateAction = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // When the anticipation feature is present, the series waits until the
            // AnticipationChannel stops before later steps run.
            updatedStoXStateAction.AddActionIfFeatureAvailable("AnticipationFeature",
                new WaitForChannelStopAction("AnticipationChannel", _animationPlayer));

            if (_bonusGameStorage != null && _bonusGameStorage.HasBonusGames)
            {
                // Locks the bottom panel while bonus games are pending. The bonus game series
                // re-enables the panel for the same feature id.
                updatedStoXStateAction.Add(DisableBottomPanelByFeatureId(_eventBusService, "BonusGameLockFeature"));
            }
            
            return updatedStoXStateAction.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart()
        {
            // A parallel builder is used, so the "Stop Set" runs alongside whatever else this hook
            // contributes at reel start.
            var wildReleasingAction = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            wildReleasingAction.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");

            return wildReleasingAction.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var contentActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // Wild collecting plays first, and then the wild releasing "Anim Set" plays if that
            // feature is available.
            contentActionBuilder.Add(_wildCollectingAnimationBuilder.BuildPlayAnimation(FeaturesEventDto));
            contentActionBuilder.AddSetIfFeatureAvailable("ChasingFirefliesWildReleasingFeature", "Anim Set");

            // The balance component skips AddBalance on these spins, so this step settles the win
            // instead. An insignificant amount only refreshes the balance; any other amount is
            // taken off the balance delta and sent as AddTotalWin.
            if (CurrentResponse.Spin.WasFreeSpinsLastRound)
            {
                // Read now, so the action uses this spin's win even if CurrentResponse has changed
                // by the time it runs.
                var winAmount = CurrentResponse.WinAmount;
                contentActionBuilder.Add(new FuncIntervalAction(() =>
                {
                    if (winAmount.IsInsignificant())
                    {
                        _balanceProvider.Balance.UpdateBalance();
                        return;
                    }

                    _balanceProvider.Balance.DecreaseDelta(winAmount);
                    _eventBusService.Publish("ChasingFireflies", "AddTotalWin", winAmount);
                }));
            }

            // Without a "Win Lines" feature, the bonus game series and the EnableChoseBetPanel
            // signal are added here, at the end of this hook.
            if (!FeaturesEventDto.GetFeatureBuilderInfo("Win Lines").IsAvailable)
            {
                if (_bonusGameStorage != null && _bonusGameStorage.HasBonusGames)
                {
                    contentActionBuilder.AppendBuilder(_bonusGameAnimationBuilder.GetBonusGameActionBuilder(FeaturesEventDto));
                }

                contentActionBuilder.Add(new FuncIntervalAction(() =>
                {
                    // The bet selection panel subscribes to this signal and calls TryEnablePanel.
                    _eventBusService.PublishSimple("ChasingFireflies", "EnableChoseBetPanel");
                }));
            }

            return contentActionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            var contentActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            contentActionBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Play Set");
            // In a series, so the icon "Stop Set" runs only after the "Play Set" finishes.
            contentActionBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");

            return contentActionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            var spinFinishedContentBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (_bonusGameStorage != null && _bonusGameStorage.HasBonusGames)
            {
                // The bonus game series runs before the optional delay and the panel signal.
                spinFinishedContentBuilder.AppendBuilder(_bonusGameAnimationBuilder.GetBonusGameActionBuilder(FeaturesEventDto));
            }

            spinFinishedContentBuilder.AddActionIfFeatureAvailable("ChasingFirefliesWildReleasingFeature", new DelayAction(1000));

            spinFinishedContentBuilder.Add(new FuncIntervalAction(() =>
            {
                // Added last, so the bet panel is offered only after any bonus game and the
                // wild-releasing delay.
                _eventBusService.PublishSimple("ChasingFireflies", "EnableChoseBetPanel");
            }));

            return spinFinishedContentBuilder.Build();
        }
    }
}
