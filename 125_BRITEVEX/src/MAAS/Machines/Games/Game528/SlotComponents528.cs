/*
 * Builds the component set for game 528 on top of the multi-engine slot base. Register lets the
 * base register first, then appends, replaces and inserts components for this game's sounds,
 * free-spin popups, animations, fake reels, bottom panel, reel syncing, personal jackpots,
 * anticipation and popups. Configure runs the base setup, then sets up components through
 * Configure<T> callbacks, taking all game data from the injected ISlotsComponents528Configuration.
 * Several configured types, such as the fake-reel corrector, the synced-reels builder and the
 * personal jackpot components, are the ones Register adds, so the two methods have to stay in
 * step.
 */
using Monosyne.Core.Kernel.Container.Autofac;
using SF.Common.Screen;
using SM.B2B.Core.Services.Currency;
// using BRITEVEX.EventBus; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Components.Animation;
using BRITEVEX.Machines.Components.Animation.Context;
using BRITEVEX.Machines.Components.Animation.Player;
using BRITEVEX.Machines.Components.Animation.Providers.Factory;
using BRITEVEX.MAAS.Machines.Components;
using BRITEVEX.Machines.Games.API;
using BRITEVEX.Machines.Models.Data;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resolver;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.ProgressiveJackpots;
using BRITEVEX.Machines.Slots.Components.ProgressiveJackpot.Service;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;
using BRITEVEX.Machines.Slots.Components.SlotPrizePreset;
using BRITEVEX.Machines.Slots.Difference.API;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Autopilot;
using BRITEVEX.Machines.Slots.Games.Common.AwardedMoney;
using BRITEVEX.Machines.Slots.Games.Common.BuyPopup;
using BRITEVEX.Machines.Slots.Games.Common.Components.RocketPackFlightAnimation;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.PopupsComponents;
using BRITEVEX.Machines.Slots.Games.Common.PromotionCounter.PromotionCounterIndicator;
using BRITEVEX.Machines.Slots.Games.Common.PromotionPopup;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Utils.SlotViewProvider;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using ArtEngine.Base.ArtEngine.Loader;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using Monosyne.Utils;
using BRITEVEX.Machines.Slots.Components.InitParamsComponents;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.AnimationPlayer.Contracts;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Actions;

namespace BRITEVEX.MAAS.Machines.Games.Game528
{
    public class SlotComponents528 : MaasMultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// This is the only source of game-specific data for Configure, and it is injected
        /// alongside the base constructor's arguments.
        /// </summary>
        private readonly ISlotsComponents528Configuration _configuration;

        public SlotComponents528(ConfigLoader streamJson, ComponentFactory controllerContext, SlotContext slotContext,
            ISlotsComponents528Configuration configuration) : base(streamJson, controllerContext, slotContext)
        {
            _configuration = configuration;
        }

        protected override void Register()
        {
            // This runs before the calls below, which replace or insert relative to component
            // types registered before them.
            base.Register();

            Append(typeof(WelcomeSoundComponent));
            Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));
            Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent), false);
            InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
            InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(CustomFreeSpinsIndicatorWithSingularComponent), false);
            // These three game-specific animation components take the places of the data-driven
            // regular spin, free spin and scatter components.
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(Animations.PussInShoesRegularSpinAnimationComponent), false);
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(Animations.PussInShoesFreeSpinsAnimationComponent), false);
            Replace(typeof(DataDrivenScatterAnimationComponent), typeof(Animations.PussInShoesScatterAnimationComponent), false);
            // We need to change aliases for Fake Reels usage
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
            // With this alias, IMultiEngineIconEnumerator maps to the fake-reel enumerator, which
            // Configure feeds with the configuration's FakeReelsConfigs.
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });
            // Configure later gives it the wide-icon reel index, the before- and after-free-spin
            // id lists and the reels to correct.
            Append(typeof(Icons.PussInShoesFsFakeReelsIconsOverViewReelsCorrectorComponent));
            
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceLiftWithFeatureEventBottomPanelComponent), false);

            // The replacement builder receives the configuration's SyncedReels in Configure.
            Replace(typeof(ReelsActionDataBuilderComponent), typeof(FreeSpinSyncedReelsActionDataBuilderComponent), false);
            Replace(typeof(MultiEngineLineModelComponent), typeof(MultiEngineNoWinLinesLineModelComponent), true);
            //personal jackpot
            Append(typeof(PersonalJackpotsComponent));
            Append(typeof(PersonalJackpotPopupAnimationComponent));
            // This is registered under IFeature, the contract its class implements. Its Run plays
            // the jackpot icon animation.
            AppendAs(typeof(Animations.PersonalJackpotIconAnimationFeatureComponent), typeof(IFeature));
            //personal jackpot end

            Append(typeof(AnticipationComponent));
            
            Append(typeof(ShowPopupComponent));

            Replace(typeof(MegaWinPopupComponent), typeof(EventBasedMegaWinPopupComponent), false);
        }

        protected override void Configure()
        {
            // The base setup runs first, so the settings below are applied after it.
            base.Configure();

            Configure<ScreenScaleSettingsComponent>(c =>
            {
                c.SetSettingsByAspectType(AspectType.Default)
                    .WithDefaultLandscape(0.8f)
                    .WithWide(0.86f)
                    .WithLeftPadding(1.09f)
                    .WithTopPadding(0.95f);
            });

            Configure<BRITEVEX.Machines.Slots.Games.Common.Features.MultiEngineFeatureBuilderComponent>(c =>
            {
                // The feature is built from the anticipation configs and field geometry. The
                // presenter is created for anticipators 0 and 1, the two AnticipatorId values in
                // the configuration.
                var anticipationFeature = new AnticipationFeatureSet(_configuration.AnticipationConfigs, _configuration.AnticipationGameFieldsGeometryList);
                anticipationFeature.SetAnticipatorPresenters(new IAnticipatorPresenter[]
                {
                    new StoppedReelSoundOnBounceAnticipatorPresenter(new[] { 0, 1 })
                });

                // Both feature sets go to the multi-engine feature builder: anticipation, and the
                // win-line combination set built from the configuration's mappings.
                c.WithFeatureSets(
                    anticipationFeature,
                    new MultiEngineWinLineV2CombinationFeatureSet(_configuration.WinLinesMapping));
            });

            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // The engine config uses the slot parameters and the first, and only, win-line
                // mapping. An empty WinLinesMapping array would throw IndexOutOfRangeException
                // here.
                c.AddEngineConfig(0, 0, 0, _configuration.SlotParams, _configuration.WinLinesMapping[0]);
            });

            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                c.SetStartPopupBuilder(new StartFreeSpinPopupBuilder(
                    "slot/popups/freespins/start/scene.object"));

                c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder(
                    "slot/popups/freespins/retrigger/scene.object"));
            });

            Configure<EndFreespinsPopupComponent>(c =>
            {
                // The win and lose end popups load the same scene path.
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win/scene.object"));
                c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win/scene.object"));
                c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateWithInitialAmount;
                c.SetWinValueFormatter(new SimpleDigitRangeFormatter());
            });

            Configure<MultiEngineFreeSpinsBackgroundComponent>(c =>
            {
                c.AnimateFsToRegular = true;
            });

            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                // This is the same array the configuration holds, with one config for both regular
                // and free-spin reels.
                c.Configs = _configuration.FakeReelsConfigs;
            });

            // This uses an anonymous delegate where the other calls use lambdas, but it makes the
            // same kind of assignment.
            Configure<FreeSpinSyncedReelsActionDataBuilderComponent>(
                delegate (FreeSpinSyncedReelsActionDataBuilderComponent component)
                {
                    component.SyncedReels = _configuration.SyncedReels;
                }
            );

            Configure<MultiEngineIconModelComponent>(c =>
            {
                // The sound mapping is applied over the symbol model built for TotalIconsAmount
                // icons. The middle argument is passed as null.
                c.SetIconModelFactory(new MappedIconModelFactory(new SymbolIconModelFactory(_configuration.TotalIconsAmount), null, _configuration.IconSoundMapping));
            });

            Configure<Icons.PussInShoesFsFakeReelsIconsOverViewReelsCorrectorComponent>(component =>
            {
                // These four values drive the corrector. ReelWithWideIconsIndex picks which reel
                // gets wide ids before free spins.
                component.ReelWithWideIconsIndex = _configuration.ReelWithWideIconsIndex;
                component.IconIdsForReplacementBeforeFs = _configuration.IconIdsForReplacementBeforeFs;
                component.IconIdsForReplacementAfterFs = _configuration.IconIdsForReplacementAfterFs;
                component.ReelsForCorrection = _configuration.ReelsForCorrection;
            });

            Configure<FaceLiftWithFeatureEventBottomPanelComponent>(c =>
            {
                // 243 repeats the value in the configuration's WinLinesMapping. Because it is a
                // literal here, changing the mapping does not change it.
                c.PresenterFactory = new AccumulativeWaysMultiplierFaceliftBottomPanelPresenterFactory(243);
            });

            Configure<PersonalJackpotsComponent>(c =>
            {
                // This is the same dictionary instance the show-popup builder receives below.
                c.KeysByMachineId = _configuration.PersonalJackpotKeysByMachineId;
                c.StartIndex = 1;
            });

            Configure<ShowPopupComponent>(c =>
            {
                // Commands for the "ReelsJackpotShowPopupEvent" name are built with a simple range
                // formatter and the per-machine jackpot keys.
                c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent", new PersonalJackpotShowPopupCommandBuilder(new SimpleRangeFormatContainer(), _configuration.PersonalJackpotKeysByMachineId));

                c.UseGlobalViewContext = true;
            });
        }
    }
}
