/*
 * Builds the component setup for machine 489 on top of SlotComponents447. The constructor copies
 * fixed names and lookup tables from SmokinRapidConstants into inherited members. Register and the
 * Add* overrides then append, replace, remove or alias component types in the registration list,
 * and Configure with the Configure* overrides sets properties on those types through lambdas.
 * Several hooks are overridden with empty bodies or without a base call, so the base behaviour for
 * those hooks does not run. Register and Configure both call their base first, so the
 * game-specific changes are applied after the base class has done its own setup.
 */
using System.Collections.Generic;
using Autofac;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Games.Game489.Animations;
using BRITEVEX.Machines.Games.Game489.BonusGameWidget;
using BRITEVEX.Machines.Games.Game489.FSPopups;
using BRITEVEX.Machines.Games.Game489.GameMania.Paytable;
using BRITEVEX.Machines.Games.Game489.GameMania.ProgressiveLockerComponent;
using BRITEVEX.Machines.Games.Game489.MegaWin;
using BRITEVEX.Machines.Games.Game489.SoundComponent;
using BRITEVEX.Machines.Games.Game447;
using BRITEVEX.Machines.Games.Game447.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game489.Slot.BottomPanelComponent;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;

namespace BRITEVEX.Machines.Games.Game489
{
	internal class SlotComponents489 : SlotComponents447
	{
		#region Ctor

		/// <summary>
		/// slotContext defaults to null and is passed to the base constructor as it is. The body
		/// copies bonus type names, per-machine lookup tables, jackpot animation name patterns and
		/// the wild counter table into members inherited from the base class.
		/// </summary>
		public SlotComponents489(ComponentFactory controllerContext, Slots.Components.Infra.SlotContext slotContext = null) 
			: base(controllerContext, slotContext)
		{
			FsBonusType = SmokinRapidConstants.FsBonusType;
			RenvatraFsBonusType = SmokinRapidConstants.RenvatraFsBonusType;
			PersonalJackpotKeysByMachineId = SmokinRapidConstants.PersonalJackpotKeysByMachineId;
			FsBonusTypeByMachineId = SmokinRapidConstants.FsBonusTypeByMachineId;
			PickBonusTypeByMachineId = SmokinRapidConstants.PickBonusTypeByMachineId;

			// Each of these three patterns takes one format argument, so the stored value still
			// holds its {0} placeholder until it is formatted later.
			JackpotWinAnimForRegularSpinPattern = SmokinRapidConstants.JackpotWinAnimForRegularSpinPattern;
			JackpotWinAnimForFreeSpinPattern = SmokinRapidConstants.JackpotWinAnimForFreeSpinPattern;
			JackpotWinAnimForBonusPattern = SmokinRapidConstants.JackpotWinAnimForBonusPattern;
			WildCounterByFreeSpinMode = SmokinRapidConstants.WildCounterByFreeSpinMode;
		}

		#endregion
		#region ISlotComponents

		protected override void Register()
		{
			// Base registrations come first, so the Replace, Append and AppendAs calls below work
			// on the list the base class has already built.
			base.Register();

			//регистрируем базовые компоненты для слота 489-й
			Append(typeof(SmokinRapidBottomPanelLockerComponent));

			Append(typeof(BonusGameWidgetManager));

			//обработчик конца спина
			Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(PostponedCompositePanelessEventHandlerComponent), false);

			//отложенные события
			AppendAs(typeof(SmokinRapidPostPonedConditionComponent), typeof(PostponedConditionComponent));

			//остальные компоненты
			Replace(typeof(DefaultPayTableComponent), typeof(SmokinRapidPaytableComponent), false);
		}

		protected override void Configure()
		{
			base.Configure();

			ConfigureMerge<MultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
				{
					// The lambda is stored and run later. Each call builds a new
					// ExtendedRespinGameStateMachine typed on Networking.Model.SpinResponseEx from
					// the game, pulse, requester and provider it receives.
					c.SetStateMachineFunc((game, pulse, requester, provider) => new ExtendedRespinGameStateMachine<Networking.Model.SpinResponseEx>(game, pulse, requester, provider));
				});

			// Runs after base.Configure and the state machine setup. Because the method is
			// virtual, a subclass can change the popup mapping by overriding it.
			ConfigureShowPopupComponent();
		}

		#endregion
		#region Base

		/// <summary>
		/// There is no base call, so only this Replace runs for the hook. ConfigureBottomPanel
		/// later sets the presenter factory on the component swapped in here.
		/// </summary>
		protected override void AddBottomPanelAnimationComponent()
		{
			Replace(typeof(DefaultBottomPanelComponent), typeof(SmokinRapidBottomPanelAnimationComponent), false);
		}

		protected override void AddSegmentationTotalBetProgressiveLocker()
		{
			// Registered under IProgressiveLock. ConfigureSegmentation gives it the same
			// segmentation id as SegmentationTotalBetComponent.
			AppendAs(typeof(SmokinRapidTotalBetProgressiveLockerComponent), typeof(IProgressiveLock));
		}

		protected override void AddSoundsComponents()
		{
			// There is no base call, so only this sound component is added by the hook.
			// ConfigureSoundComponents has an empty body, so no sound settings are applied there
			// either.
			Append(typeof(SkipableSoundBonusWonComponent));
		}

		protected override void AddBonusComponents()
		{
			// This Replace, the next one and the regular-spin swap below put this game's animation
			// components in place of the shared ones. ConfigureBonusComponents gives each of them
			// the same FsBonusTypeByMachineId table.
			Replace(typeof(Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenBonusAnimationComponent), typeof(SmokinRapidBonusAnimationComponent), false);
			Replace(typeof(Game447.Slot.AnimationComponents.RapidChiliFreeSpinsAnimationComponent), typeof(SmokinRapidFreeSpinsAnimationComponent), false);
			
			// StartExternalBonusGameComponent takes the place of BonusComponent and then gets two
			// interface aliases, so lookups by either interface reach this component.
			InsertInsteadOf(typeof(BonusComponent), typeof(Slots.Components.StartExternalBonusGameComponent));

			SetAliases(typeof(Slots.Components.StartExternalBonusGameComponent),
				new[]
				{
					typeof(IIgnoreBonusGame),
					typeof(IStartBonusGameHandler)
				});

			// Two detectors here and two rewards below are registered under one interface each, so
			// each of those interfaces has two registered implementations.
			AppendAs(typeof(BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector));
			AppendAs(typeof(BonusGameFeatureMessageDetectorComponent), typeof(IBonusGameDetector));

			AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));
			// Registered as an IFeature. ConfigureBonusComponents switches off its
			// StartBonusByGuidIfPossible.
			AppendAs(typeof(BonusGameManagerComponent), typeof(IFeature));

			AppendAs(typeof(BonusGameCoinsRewardComponent), typeof(IBonusGameReward));
			AppendAs(typeof(BonusGameFreeSpinsRewardComponent), typeof(IBonusGameReward));

			Append(typeof(PersonalJackpotPanelManagerComponent));

			Replace(typeof(Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRegularSpinAnimationComponent), typeof(SmokinRapidRegularAnimationComponent), false);
			
			Append(typeof(PersonalJackpotPopupAnimationComponent));
		}

		protected override void AddXInARowComponent()
		{
			// Goes with the empty ConfigureXInRowPopupComponent below, so this class neither
			// registers nor configures an N-in-a-row popup.
			Remove(typeof(MultiEngineNInRowPopupComponent));
		}

		protected override void RegisterFSPopupComponents()
		{
			// Each base free spin popup component is swapped for one that ConfigureFreeSpinPopups
			// sets up. No base call runs here.
			InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
			InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));
		}

		protected override void ConfigureSegmentation()
		{
			Configure<SegmentationTotalBetComponent>(c =>
				{
					// Events are held back rather than sent at once, and the segmentation covers
					// only ProgressiveBarSegmentationId.
					c.ShouldSendEventImmediately = false;
					c.SetFeaturesIds(new[] { SmokinRapidConstants.ProgressiveBarSegmentationId });
				});

			Configure<SmokinRapidTotalBetProgressiveLockerComponent>(c =>
				{
					// Uses the same id as the segmentation component above, so both point at one
					// progressive feature. The locker also gets fresh default
					// ProgressiveLockerSettings and unlocks on touch.
					c.ProgressiveBarSegmentationId = SmokinRapidConstants.ProgressiveBarSegmentationId;
					c.LockerSettings = new ProgressiveLockerSettings();
					c.IsProgressiveUnlockOnTouch = true;
				});
		}

		/// <summary>
		/// Empty override, so the base configuration for this popup does not run. This matches the
		/// popup component being removed in AddXInARowComponent.
		/// </summary>
		protected override void ConfigureXInRowPopupComponent()
		{
		}

		protected override void ConfigureSoundComponents()
		{
		}

		protected override void ConfigureBonusComponents()
		{
			// All three animation components get the same per-machine table that the constructor
			// copied in. The property is read when each lambda runs, not when Configure is called.
			Configure<SmokinRapidBonusAnimationComponent>(c => c.FsBonusTypeByMachineId = FsBonusTypeByMachineId);
			Configure<SmokinRapidRegularAnimationComponent>(c => c.FsBonusTypeByMachineId = FsBonusTypeByMachineId);
			Configure<SmokinRapidFreeSpinsAnimationComponent>(c => c.FsBonusTypeByMachineId = FsBonusTypeByMachineId);

			Configure<BonusGameSlotStartDetectorComponent>(
				c =>
					{
						// Four bonus type names are set. Three come from SmokinRapidConstants and
						// the last is a literal that is not defined there. The slot start type is
						// set to external.
						c.SetBonusGameTypes(new[]
							{
								SmokinRapidConstants.PickThreeBonusType,
								SmokinRapidConstants.FsBonusType,
								SmokinRapidConstants.ExternalGamePromoId,
								"SmokinRapidWheelRegularGM"
							});
						c.SetSlotStartType(Slots.Components.BonusGame.Detectors.SlotStartDetectorType.External);
					});

			// The bonus manager does not start bonuses by guid. Instead, the external start
			// component goes through the manager and resumes on bonus recovery.
			Configure<BonusGameManagerComponent>(c => c.StartBonusByGuidIfPossible = false);
			Configure<Slots.Components.StartExternalBonusGameComponent>(
				c =>
				{
					c.UseBonusManager = true;
					c.ResumeOnBonusRecovery = true;
				});
		}

		protected override void ConfigureFreeSpinPopups()
		{
			Configure<StartFreeSpinsPopupComponent>(c =>
				{
					// The start builder combines a game-mania builder with
					// WildCounterByFreeSpinMode and a false flag. The retrigger builder shares the
					// game-mania start path but uses retrigger.object.
					c.SetStartPopupBuilder(new StartFreeSpinWithWildReelsInfoPopupBuilder(
							new StartFreeSpinPopupGameManiaBuilder("slot/popups/freespins/start.object", SmokinRapidConstants.FreeSpinsGameManiaStartPopupPath),
							WildCounterByFreeSpinMode,
							false));
					c.SetAdditionalPopupBuilder(new StartFreeSpinPopupGameManiaBuilder("slot/popups/freespins/retrigger.object", SmokinRapidConstants.FreeSpinsGameManiaStartPopupPath));
				});

			Configure<EndFreespinsPopupComponent>(c =>
				{
					c.SetWinEndPopupBuilder(new EndFreeSpinsPromotionPopupBuilder("slot/popups/freespins/win.object", SmokinRapidConstants.FreeSpinsGameManiaWinPopupPath));
					c.SetLoseEndPopupBuilder(new EndFreeSpinsPromotionPopupBuilder("slot/popups/freespins/win.object", SmokinRapidConstants.FreeSpinsGameManiaWinPopupPath));
					// End-of-free-spins values are formatted with the simple range format preset.
					c.Formatter = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
				});
		}

		protected override void ConfigureBottomPanel()
		{
			Configure<SmokinRapidBottomPanelAnimationComponent>(c =>
				{
					// Sets the presenter factory and enables the lock control manager on the
					// component that AddBottomPanelAnimationComponent swapped in.
					c.PresenterFactory = new RapidChiliFeatureBetBottomPanelPresenterFactory();
					c.UseLockControlManager = true;
				});
		}

		#endregion
		#region CommonSettings

		protected virtual void ConfigureShowPopupComponent()
		{
			Configure<ShowPopupComponent>(c =>
				{
					c.UseGlobalViewContext = true;

					// Each event name maps to a popup builder. The two promo events show the
					// enabled and disabled tooltip popups, and the jackpot event below builds its
					// popup from the per-machine key table and a simple range formatter.
					c.AddShowPopupCommandBuilder(SmokinRapidConstants.GameManiaOpenPromoEvent, new SimplePopupCommandBuilder(SmokinRapidConstants.GameManiaPromotionEnabledPopupPath));
					c.AddShowPopupCommandBuilder(SmokinRapidConstants.GameManiaClosePromoEvent, new SimplePopupCommandBuilder(SmokinRapidConstants.GameManiaPromotionDisabledPopupPath));

					c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent", new PersonalJackpotShowPopupCommandBuilder(
							new SimpleRangeFormatContainer(), 
							PersonalJackpotKeysByMachineId)
						);
				});
		}

		protected override List<FeatureSetBaseCore> InitializeFeatureSets()
		{
			// The game-mania feature set is added after the base sets, so the base order is kept.
			var result = base.InitializeFeatureSets();
			result.Add(new GameMania.FeatureSet.SmokinRapidGameManiaFeatureSet());

			return result;
		}

		protected override FeatureSetBase GetFlyIconAnimationFeature()
		{
			// A new instance is built on each call.
			return new Slot.FlyIcon.SmokinRapidFlyIconAnimationFeatureSet();
		}
		#endregion
	}
}
