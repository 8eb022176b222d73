/*
 * Builds the component set for SlotComponents480 on top of a multi-engine base that has a feature
 * manager. Register first runs the base registration, then replaces, appends, aliases and removes
 * components by type. Configure first runs the base configuration, then sets options on those
 * components through typed callbacks. Many callbacks receive the same CashSquadConstants values,
 * such as the reels-mode id selector, the big-icon context and the no-lines engine indexes, so
 * components that work together read matching settings. Twelve reel engines are configured, while
 * the icon comparer factories cover only engine indexes 0 to 7.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Tooltips.JackpotWinChanceTooltip;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MegaWin;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.EventSystem;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.Replacers;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Games.Game405.Slot.IconHandling;
using BRITEVEX.Machines.Games.Game480.Slot;
using BRITEVEX.Machines.Games.Game480.Slot.Anticipation;
using BRITEVEX.Machines.Games.Game480.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game480.Slot.Popups;
using BRITEVEX.Machines.Games.Game480.Slot.SuperStack;
using BRITEVEX.Machines.Games.Game480.Slot.Icons;
using BRITEVEX.Machines.Games.Game480.Slot.WinLines;
using BRITEVEX.Machines.Games.Game480.Slot.Animation;
using BRITEVEX.Machines.Games.Game480.Slot.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Features.JoiningExpandingWild;
using BRITEVEX.Machines.Games.Game480.Slot.CoinGrab;
using BRITEVEX.Machines.Games.Game480.Slot.MultiFeature;
using BRITEVEX.Machines.Games.Game480.Slot.RespinFeature;
using BRITEVEX.Machines.Games.Game480.Slot.ReelsJackpotFeature;
using BRITEVEX.Machines.Games.Game480.Slot.RespinBackgroundSound;
using BRITEVEX.Machines.Games.Game480.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game480.Slot.Sounds;
using BRITEVEX.Machines.Games.Game480.Slot.ReelsActions;

namespace BRITEVEX.Machines.Games.Game480
{
	/// <summary>
	/// Holds no state of its own. All it adds goes through the base class's registration and
	/// configuration calls, made from its two overridden hooks.
	/// </summary>
	public class SlotComponents480 : MultiDefaultSlotWithFeatureManagerComponents
	{
		/// <summary>
		/// Passes both arguments unchanged to the base constructor. If slotContext is left out, the
		/// base receives null.
		/// </summary>
		public SlotComponents480( ComponentFactory controllerContext , SlotContext slotContext = null ) : base( controllerContext , slotContext )
		{
		}

		/// <summary>
		/// Calls base.Register first, so the Replace, Remove and SetAliases calls below work on the
		/// registrations the base has just made. Later lines see the effects of earlier ones, so
		/// reordering them can change the result.
		/// </summary>
		protected override void Register()
		{
			base.Register();

			Replace<DefaultBottomPanelComponent , FaceliftBottomPanelComponent>();
			// Exposes the facelift bottom panel under IReelStateProvider as well as under its own
			// type.
			SetAliases<FaceliftBottomPanelComponent , IReelStateProvider>();

			Append<IconMultiReelActionSourceComponent>();
			Replace<ReelsActionSourceComponent , CashSquadReelsActionSourceComponent>();
			Replace<MultiEngineLineModelComponent , CashSquadLineModelComponent>( true );
			// The removed multi-engine action-data builder is followed by the CashSquad and
			// CashSlot passive-logic builders and a multi-reel data builder selector appended just
			// below.
			Remove<MultiEngineReelsActionDataBuilderComponent>();
			Replace<ReelsAnimationBuilderComponent , CashSquadReelsAnimationBuilderComponent>();
			AppendAs<CashSquadIconMultiReelComponent , IconMultiReelActionDataBuilderPassiveLogicComponent>();
			AppendAs<CashSquadMultiReelActionDataBuilderPassiveLogicComponent , MultiReelActionDataBuilderPassiveLogicComponent>();
			Append<CashSlotMultiReelDataBuilderSelectorComponent>();

			Replace<MultiEngineGameStateMachineWithFeatureManagerComponent , CashSquadStateMachineComponent>( true );

			Replace<MultiEngineIconRenderObjectComponent , CashSquadMultiEngineIconRenderObjectComponent>( true );

			Append<CashSquadIndependentReelEngineEventSystemComponent>();
			// The CashSquad event system is also aliased as
			// MultiIndependentReelEngineEventSystemComponent. That base type is appended again
			// further down as BaseEngineEventSystemComponent and is configured with the shared
			// reels-mode selector.
			SetAliases<CashSquadIndependentReelEngineEventSystemComponent , MultiIndependentReelEngineEventSystemComponent>();

			AppendAs<CashSquadBigIconCleaningComponent , CashSlotBigIconCleaningComponent>();
			// This is the only Configure call inside Register. It sets the big-icon context that
			// the icon enumerator, the state machine and the free-spins animation also receive in
			// Configure, which keeps the four in agreement.
			Configure<CashSquadBigIconCleaningComponent>( c => c.Context = CashSquadConstants.CashSquadBigIconsContext );

			Replace<MultiEngineIconEnumeratorComponent , CashSquadMultiEngineIconEnumeratorComponent>( true );
			SetAliases<CashSquadMultiEngineIconEnumeratorComponent , IMultiEngineIconEnumerator>();

			Replace<DefaultMultiEngineReelEngineComponent , CashSquadReelEngineComponent>( true );
			Replace<DefaultBottomPanelComponent , CashSlotFaceliftBottomPanelComponent>();
			Replace<EmotionsGameComponent , PostponedCustomEmotionSoundsComponent>();

			Append<CashSquadFreeSpinsSoundWithStatesComponent>();
			Append<CashSquadAutoSpinsBackgroundSoundComponent>();
			Append<CashSlotSoundAnticipationComponent>();

			Replace<DataDrivenRegularSpinAnimationComponent , CashSquadRegularSpinAnimationComponent>();
			Replace<DataDrivenScatterAnimationComponent , CashSquadScatterAnimationComponent>();
			Replace<DataDrivenFreeSpinsAnimationComponent , CashSquadFreeSpinsAnimationComponent>();
			Replace<DataDrivenBonusAnimationComponent , CashSquadBonusAnimationComponent>();
			Append<CashSquadRespinAnimationComponent>();

			Remove<DefaultStartFreespinPopupComponent>();
			Replace<FreeSpinsIndicatorComponent , CashSlotFreeSpinsIndicatorComponent>();

			Replace<MultiEngineFreeSpinsBackgroundComponent , CashSquadFreeSpinsBackgroundComponent>();
			Append<CashSquadRetriggerFreeSpinsPopupComponent>();

			// The two type names differ only by the "s" in Freespins. The Configure callback for
			// the end popup targets the plural EndFreespinsPopupComponent that is inserted here.
			InsertInsteadOf<EndFreespinPopupComponent , EndFreespinsPopupComponent>();

			// Clearing the IIgnoreBonusGame registration before the append leaves
			// StartExternalBonusGameComponent under that contract. Configure later turns on its
			// bonus manager and its resume on recovery.
			Remove<IIgnoreBonusGame>();
			AppendAs<StartExternalBonusGameComponent , IIgnoreBonusGame>();
			AppendAs<RemoteBonusGameDetectorComponent , IBonusGameDetector>();

			// Two rewards share the IBonusGameReward contract, one for free spins and one for
			// respins, so that contract holds more than one implementation.
			AppendAs<BonusGameFreeSpinsRewardComponent , IBonusGameReward>();
			AppendAs<BonusGameRespinsRewardComponent , IBonusGameReward>();

			AppendAs<BonusGameStorageComponent , IBonusGameStorage>();
			// Four components are appended as IFeature in this method: the bonus game manager, the
			// multi popup, the multi feature and the feature queue.
			AppendAs<BonusGameManagerComponent , IFeature>();

			AppendAs<CashSquadMultiPopupComponent , IFeature>();
			Remove<MultiEngineFeatureBuilderComponent>();
			// Replaces the removed base feature builder under IAnalyzeResponse. This is the
			// component whose eleven feature sets and re-analysis events are set in Configure.
			AppendAs<CashSlotFeatureBuilderComponent , IAnalyzeResponse>();
			AppendAs<MultiIndependentReelEngineEventSystemComponent , BaseEngineEventSystemComponent>();

			Append<MultiEngineAnticipationComponent>();
			AppendAs<CashSquadMultiFeatureComponent , IFeature>();
			// ShowLinesComponent goes out and ShowPopupComponent comes in. Configure maps four
			// event names to popup command builders on the new component.
			Remove<ShowLinesComponent>();
			Append<ShowPopupComponent>();
			Append<MultiEngineBottomLineComponent>();
			Append<CashSquadBigWinMultiFeatureComponent>();
			Replace<HmbChainPriorityController , CashSquadHmbChainPriorityController>();
			Replace<MegaWinPopupComponent , CashSlotMegaWinPopupComponent>();

			// The callback runs at append time. It takes the jackpot ids from
			// CashSquadConstants.JackpotIds, the same list that JackpotIndicationFeatureSet
			// receives in Configure. The name pattern carries a {0} composite-format placeholder,
			// and the indicators stay visible during free spins.
			Append<JackpotIndicationComponent>( jp =>
			{
				jp.SetJackpotIds( CashSquadConstants.JackpotIds );
				jp.SetIndicatorsNamePattern( "txt_jackpot_{0}" );
				jp.SetShouldHideOnFreeSpins( false );
			} );
			Append<PersonalJackpotsComponent>();
			// The CashLink jackpot configured below (a package's component list brought it in through the feature matrix; no
			// file holds 480's list).
			Append<CashLinkJackpotComponent>();
			// A CashLink checker fills the IJackpotWinChanceTooltipChecker contract, and the
			// tooltip component is appended right after it.
			AppendAs<CashLinkJackpotWinChanceTooltipCheckerComponent , IJackpotWinChanceTooltipChecker>();
			Append<JackpotWinChanceTooltipComponent>();

			Replace<AutospinComponent , CashSquadAutospinComponent>();
			AppendAs<CashSquadFeatureQueueComponent , IFeature>();
		}

		/// <summary>
		/// Calls base.Configure first. Several targets below are the replacements introduced in
		/// Register, such as the reel engine, icon enumerator, line model and state machine, so
		/// each callback depends on its Register line staying in place.
		/// </summary>
		protected override void Configure()
		{
			base.Configure();

			Configure<StartExternalBonusGameComponent>( c =>
			{
				c.UseBonusManager = true;
				c.ResumeOnBonusRecovery = true;
			} );

			Configure<CashSquadReelEngineComponent>( c =>
			{
				// A new activity detector is created inside the callback. The reels-mode selector
				// is the shared constant that the icon enumerator, the event system, the icon
				// action source and the CashLink jackpot also receive.
				c.SetActivityDetector( new CashSquadActivityDetector() );
				c.CashReelsModeIdSelector = CashSquadConstants.CashSquadReelsModeIdSelector;
			} );

			Configure<CashSquadMultiEngineIconEnumeratorComponent>( c =>
			{
				c.CashSlotsContext = CashSquadConstants.CashSquadSlotsContext;
				c.CashReelsModeIdSelector = CashSquadConstants.CashSquadReelsModeIdSelector;
				c.CashSlotsBigIconsContext = CashSquadConstants.CashSquadBigIconsContext;
			} );

			// Adds twelve engines, indexes 0 to 11, each paired with WinLinesMapping at its own
			// index, so that mapping needs at least twelve entries. The second and third arguments
			// repeat the four pairs (0,0), (0,5), (3,0) and (3,5) in three groups of four. Each
			// engine gets SlotParams except engine 6, which gets PharaonSlotParams; that matches
			// the Pharaon comparer factory set for index 6 below.
			Configure<MultiEngineReelConfigComponent>( c =>
			{
				c.AddEngineConfig( 0 , 0 , 0 , CashSquadConstants.SlotParams , CashSquadConstants.WinLinesMapping[0] );
				c.AddEngineConfig( 1 , 0 , 5 , CashSquadConstants.SlotParams , CashSquadConstants.WinLinesMapping[1] );
				c.AddEngineConfig( 2 , 3 , 0 , CashSquadConstants.SlotParams , CashSquadConstants.WinLinesMapping[2] );
				c.AddEngineConfig( 3 , 3 , 5 , CashSquadConstants.SlotParams , CashSquadConstants.WinLinesMapping[3] );

				c.AddEngineConfig( 4 , 0 , 0 , CashSquadConstants.SlotParams , CashSquadConstants.WinLinesMapping[4] );
				c.AddEngineConfig( 5 , 0 , 5 , CashSquadConstants.SlotParams , CashSquadConstants.WinLinesMapping[5] );
				c.AddEngineConfig( 6 , 3 , 0 , CashSquadConstants.PharaonSlotParams , CashSquadConstants.WinLinesMapping[6] );
				c.AddEngineConfig( 7 , 3 , 5 , CashSquadConstants.SlotParams , CashSquadConstants.WinLinesMapping[7] );

				c.AddEngineConfig( 8 , 0 , 0 , CashSquadConstants.SlotParams , CashSquadConstants.WinLinesMapping[8] );
				c.AddEngineConfig( 9 , 0 , 5 , CashSquadConstants.SlotParams , CashSquadConstants.WinLinesMapping[9] );
				c.AddEngineConfig( 10 , 3 , 0 , CashSquadConstants.SlotParams , CashSquadConstants.WinLinesMapping[10] );
				c.AddEngineConfig( 11 , 3 , 5 , CashSquadConstants.SlotParams , CashSquadConstants.WinLinesMapping[11] );
			} );

			// One IconCount value both limits the model component and sizes the mapped icon model
			// factory, so the two stay equal.
			Configure<MultiEngineIconModelComponent>( c =>
			{
				c.MaxIconCount = CashSquadConstants.IconCount;
				c.SetIconModelFactory( new CashSlotMappedIconModelFactory( CashSquadConstants.IconCount , CashSquadConstants.IconSoundMapping ) );
			} );

			// Passes eleven feature sets in a single call. Several reuse constants given to other
			// components: AnticipationConfigs also goes to the anticipation component,
			// NoLinesEnginesIndexes to the line model, JackpotIds to the indicator, and the Apollo
			// wild icons to the icon replacers. The win-lines set also gets TallIcons through its
			// object initializer.
			Configure<CashSlotFeatureBuilderComponent>( c => c.WithFeatureSets( new CashSquadAnticipationFeatureSet( CashSquadConstants.AnticipationConfigs , CashSquadConstants.AnticipationGameFieldsGeometryList ) ,
				new CashSquadWinLinesFeatureSet( CashSquadConstants.WinLinesMapping , new AdditionalGeneralWinIconsProvider( CashSquadConstants.ExpandingWilds , CashSquadConstants.IconsOnGeneralWin ) , noLinesEnginesIndexes : CashSquadConstants.NoLinesEnginesIndexes )
				{
					TallIcons = CashSquadConstants.TallIcons
				} ,
				new CashSlotFastCashFeatureSet( 12 , CashSquadConstants.FastCashIconIndexes ) ,
				new JoiningExpandingWildFeatureSet( CashSquadConstants.ExpandingWildFeatureConfig , CashSquadConstants.JoiningExpandingWilds , startingPositions :
					CashSquadConstants.GameFieldsStartPositions , individualExpandingWildConfigs :
					CashSquadConstants.JoiningExpandingWildFeatureConfigs ) ,
				new CashSquadRespinFeatureSet() ,
				new CashSquadCoinGrabFeatureSet() ,
				new CashSquadRespinBackgroundSoundFeatureSet( new CashSquadSoundChangeConditionForStickyIcons( 13 ).SoundChangeCondition ) ,
				new CashSquadReelsJackpotFeatureSet() ,
				new CashSquadSuperStackFeatureSet( CashSquadConstants.SuperStackIconsIndexes ) ,
				new ExpandingWildFeatureSet( CashSquadConstants.ApolloExpandingWildIcon , CashSquadConstants.ApolloExpandedWildIcon , CashSquadConstants.ApolloFsReelEngineId ) ,
				new JackpotIndicationFeatureSet( 1800 , CashSquadConstants.JackpotIds ) ) );

			// The features are analyzed again when either of these named events fires. The strings
			// must match the ids the events are raised with exactly. (Merged: a second Configure would
			// drop the feature sets above.)
			ConfigureMerge<CashSlotFeatureBuilderComponent>( c => c.WithAnalyzeOnEvents( "RebuildAllFeatures" , "BonusGameAwardedWithRepinsEventId" ) );

			// Uses the same NoLinesEnginesIndexes set as the win-lines feature set, so the line
			// model and feature detection agree on which engines are in it.
			Configure<CashSquadLineModelComponent>( c => c.NoLinesEnginesIndexes = CashSquadConstants.NoLinesEnginesIndexes );

			// Sets comparer factories only for indexes 0 to 7; indexes 8 to 11 get none here.
			// Indexes 4 to 7 reuse IconComparerInfo0 to IconComparerInfo3 in order, and index 6
			// alone uses PharaonCashIconComparerFactory.
			Configure<CashSquadMultiEngineIconRenderObjectComponent>( c =>
			{
				c.SetIconComparerFactory( 0 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo0 ) );
				c.SetIconComparerFactory( 1 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo1 ) );
				c.SetIconComparerFactory( 2 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo2 ) );
				c.SetIconComparerFactory( 3 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo3 ) );
				c.SetIconComparerFactory( 4 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo0 ) );
				c.SetIconComparerFactory( 5 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo1 ) );
				c.SetIconComparerFactory( 6 , new PharaonCashIconComparerFactory( CashSquadConstants.IconComparerInfo2 ) );
				c.SetIconComparerFactory( 7 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo3 ) );
			} );

			// Matches the list above entry for entry. A change to one index has to be made in both
			// lists, or the two render components will compare icons differently.
			Configure<MultiEngineAnimIconRenderObjectComponent>( c =>
			{
				c.SetIconComparerFactory( 0 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo0 ) );
				c.SetIconComparerFactory( 1 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo1 ) );
				c.SetIconComparerFactory( 2 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo2 ) );
				c.SetIconComparerFactory( 3 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo3 ) );
				c.SetIconComparerFactory( 4 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo0 ) );
				c.SetIconComparerFactory( 5 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo1 ) );
				c.SetIconComparerFactory( 6 , new PharaonCashIconComparerFactory( CashSquadConstants.IconComparerInfo2 ) );
				c.SetIconComparerFactory( 7 , new GroupIconComparerFactory( CashSquadConstants.IconComparerInfo3 ) );
			} );

			Configure<CashSquadReelsAnimationBuilderComponent>( c => c.SetStopOrderGameFieldsConfiguration( CashSquadConstants.StopOrderGameFields ) );

			// The stopped-icon replacer is built around ApolloExpandedWildIcon, the same icon used
			// by ExpandingWildFeatureSet and by the state machine's ExpandingWildIconReplacer.
			Configure<CashSquadMultiReelActionDataBuilderPassiveLogicComponent>( c =>
			{
				c.Context = CashSquadConstants.CashSquadMultiReelActionDataBuilderContext;
				c.IconReplacer = new ExpandingWildStoppedIconReplacer( CashSquadConstants.ApolloExpandedWildIcon );
			} );

			// Combines five replacers into one ComplexIconReplacer. Two are joining expanding-wild
			// replacers for the Vegas and Pharaon regular wilds, built from configs 0 and 2. One
			// is an expanding-wild replacer for the Apollo icons, and two are restored
			// expanding-wild replacers. Active and not-active view reels each get their own
			// replacer.
			Configure<CashSquadStateMachineComponent>( c =>
			{
				c.IconReplacer = new ComplexIconReplacer( new JoiningExpandingWildIconReplacer( CashSquadConstants.VegasRegularWildIconIndex ,
					CashSquadConstants.JoiningExpandingWildConfig0.ExpandingWildConfig , CashSquadConstants.JoiningExpandingWildConfig0.GameFields ) ,
					new JoiningExpandingWildIconReplacer( CashSquadConstants.PharaonRegularWildIconIndex ,
						CashSquadConstants.JoiningExpandingWildConfig2.ExpandingWildConfig , CashSquadConstants.JoiningExpandingWildConfig2.GameFields ) ,
					new ExpandingWildIconReplacer( CashSquadConstants.ApolloExpandingWildIcon , CashSquadConstants.ApolloExpandedWildIcon , CashSquadConstants.ApolloHiLowIconIds ) ,
					new RestoredExpandingWildIconReplacer( CashSquadConstants.VegasRestoredExpandingWildFeatureConfig ) ,
					new RestoredExpandingWildIconReplacer( CashSquadConstants.PharaonRestoredExpandingWildFeatureConfig ) );
				c.IconReplacerForNotActiveViewReels = new CashSquadIconReplacerForNotActiveViewReels();
				c.IconReplacerForActiveViewReels = new CashSquadIconReplacerForActiveViewReels();
				c.CashSlotsContext = CashSquadConstants.CashSquadSlotsContext;
				c.CashSlotsBigIconsContext = CashSquadConstants.CashSquadBigIconsContext;
				// UseLockControlManager is also set on the CashSlot facelift bottom panel below.
				c.UseLockControlManager = true;
				// The lambda is only stored here, not called. Each call builds a new
				// CashSquadExtendedGameStateMachine over SpinResponseEx and passes its four
				// arguments through unchanged.
				c.SetStateMachineFunc( ( game , pulse , requester , provider ) => new CashSquadExtendedGameStateMachine<SpinResponseEx>( game , pulse , requester , provider ) );
			} );

			Configure<CashSlotFaceliftBottomPanelComponent>( c =>
			{
				c.UseLockControlManager = true;
				// The factory receives two name lists. The second list is the first one without
				// "Respin".
				c.PresenterFactory = new CashSquadBottomPanelPresenterFactory( new[] { "Expanding Wild" , "Respin" , "CoinsGrabFeature" } ,
					new[] { "Expanding Wild" , "CoinsGrabFeature" } );
				// The mega-win popup is also configured to use the accumulated win amount.
				c.UseAccumulatedWinAmount = true;
			} );

			Configure<CashSquadFreeSpinsBackgroundComponent>( c => c.SetStates( CashSquadConstants.FreeSpinsElementsStateNames ) );

			Configure<CashSquadRetriggerFreeSpinsPopupComponent>( c => c.SetRetriggerPopupBuilder( new CashSquadRetriggerFreSpinPopupBuilder() ) );

			Configure<CashSquadFreeSpinsAnimationComponent>( c =>
			{
				c.SuperStackAnimationBuilder = new CashSquadSuperStackAnimationBuilder();
				c.CashSlotsBigIconsContext = CashSquadConstants.CashSquadBigIconsContext;
			} );

			Configure<CashSquadScatterAnimationComponent>( c => c.SuperStackAnimationBuilder = new CashSquadSuperStackAnimationBuilder() );

			Configure<EndFreespinsPopupComponent>( c =>
			{
				// The win builder gets a scene path with a {0} placeholder. The lose-popup path
				// given to ShowPopupComponent has no placeholder.
				c.SetWinEndPopupBuilder( new CashSquadEndFreespinsPopupBuilder( "slot/popups/freespins/win/scene_wonFreespins{0}.object" ) );
				c.OnlyFreeSpinsAmountForMegaWin = false;
			} );

			Configure<MultiIndependentReelEngineEventSystemComponent>( c => c.CashReelsModeIdSelector = CashSquadConstants.CashSquadReelsModeIdSelector );

			Configure<MultiEngineAnticipationComponent>( c =>
			{
				c.KeepAnticipationAfterImmediatelyStopping = true;
				c.AnticipationConfigs = CashSquadConstants.AnticipationConfigs;
			} );

			// Each of the four event-name keys is paired with its own builder. The jackpot builder
			// gets JackpotsNames, and the coin-grab lose builder gets a fixed scene path.
			// UseGlobalViewContext is switched on for the component.
			Configure<ShowPopupComponent>( c =>
			{
				c.AddShowPopupCommandBuilder( "ShowWinCoinGrabPopupEvent" , new CashSquadCoinGrabWinPopupCommandBuilder() );
				c.AddShowPopupCommandBuilder( "ReelsJackpotShowPopupEvent" , new CashSlotJackpotShowWinPopupCommandBuilder( CashSquadConstants.JackpotsNames ) );
				c.AddShowPopupCommandBuilder( "ShowGrandJackpotPopupEvent" , new CashSquadGrandJackpotPopupCommandBuilder() );
				c.AddShowPopupCommandBuilder( "ShowLoseCoinGrabPopupEvent" , new CashSlotCoinGrabLosePopupCommandBuilder( "slot/popups/freespins/lose/scene.object" ) );
				c.UseGlobalViewContext = true;
			} );

			Configure<IconMultiReelActionSourceComponent>( c => c.CashReelsModeIdSelector = CashSquadConstants.CashSquadReelsModeIdSelector );

			// Limits sound anticipation to independent mode, while the multi-engine anticipation
			// component above keeps its anticipation after an immediate stop.
			Configure<CashSlotSoundAnticipationComponent>( c => c.OnlyForIndependentMode = true );

			Configure<MultiEngineBottomLineComponent>( p => p.HideSymbolsInfo = CashSquadConstants.HideSymbolInfoSet );

			Configure<CashSlotMegaWinPopupComponent>( c =>
			{
				// The popup is suppressed on the last respin and, like the bottom panel, uses the
				// accumulated win amount.
				c.ShouldNotShowOnLastRespin = true;
				c.UseAccumulatedWinAmount = true;
			} );

			// Personal jackpot keys come from a table keyed by machine id in CashSquadConstants.
			Configure<PersonalJackpotsComponent>( c => c.KeysByMachineId = CashSquadConstants.PersonalJackpotKeysByMachineId );

			Configure<CashLinkJackpotComponent>( c =>
			{
				// This is the fifth component to receive the shared reels-mode selector. It also
				// has SetMaxNonEligibilityBet turned on.
				c.CashReelsModeIdSelector = CashSquadConstants.CashSquadReelsModeIdSelector;
				c.SetMaxNonEligibilityBet = true;
			} );
		}
	}
}
