namespace BRITEVEX.Machines.Slots.Games.Game012.Slot
{
	using global::EventBus;

	using Monosyne;
	using Monosyne.Scene.V3;

	using global::ReelsEngine;
	using global::ReelsEngine.BaseGame.StateMachine.States;

	using SF.Common.View;

	using BRITEVEX.Contracts.Property;
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Slots.Components.Autospins;
	using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
	using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
	using BRITEVEX.Machines.Slots.Components.Promotions;
	using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;
	using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
	using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
	using BRITEVEX.Machines.Utils;
	using BRITEVEX.StaticAssetsLoadingSettings;

	/// <summary>
	/// The orient secrets faceliftBottomPanel component.
	/// </summary>
	internal class OrientSecretsFaceliftBottomPanelComponent : FaceliftBottomPanelComponentOld
	{
		#region Fields

		/// <summary>
		/// The promotions repository component.
		/// </summary>
		private readonly PromotionsRepositoryComponent _promotionsRepositoryComponent;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="OrientSecretsFaceliftBottomPanelComponent"/> class.
		/// </summary>
		/// <param name="game">The game.</param>
		/// <param name="betManager">The bet manager.</param>
		/// <param name="uiFactory">The ui factory.</param>
		/// <param name="loadingOverlayFactory">The loading overlay factory.</param>
		/// <param name="propertyProvider">The property provider.</param>
		/// <param name="machinesEventAggregator">The machines event aggregator.</param>
		/// <param name="eventBusPublisher">The event bus publisher.</param>
		/// <param name="autospinFeature">The autospin feature.</param>
		/// <param name="promotionsRepositoryComponent">The promotions repository component.</param>
		/// <param name="compositeTotalBet">The composite total bet.</param>
		/// <param name="innerCircleAvailableSettings">The inner circle available settings.</param>
		public OrientSecretsFaceliftBottomPanelComponent(
			Game game,
			BetManager betManager,
			UIFactory uiFactory,
			IOverlayFactory loadingOverlayFactory,
			IPropertyProvider propertyProvider,
			MachinesEventAggregator machinesEventAggregator,
			IEventBusPublisher eventBusPublisher,
			AutospinFeature autospinFeature,
			PromotionsRepositoryComponent promotionsRepositoryComponent,
			ICompositeTotalBet compositeTotalBet,
			IInnerCircleAvailableSettings innerCircleAvailableSettings)
			: base(
				game,
				betManager,
				uiFactory,
				loadingOverlayFactory,
				propertyProvider,
				machinesEventAggregator,
				eventBusPublisher,
				autospinFeature,
				compositeTotalBet,
				innerCircleAvailableSettings)
		{
			this._promotionsRepositoryComponent = promotionsRepositoryComponent;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets a value indicating whether is promo enabled.
		/// </summary>
		public bool IsPromoEnabled { get; private set; }

		#endregion

		#region Methods

		/// <summary>The on initialize.</summary>
		protected override void OnInitialize()
		{
			// The promo flag is read once at initialization and must be set before base init and
			// OnStart; the presenter factory casts to this class and reads it too.
			this.IsPromoEnabled =
				this._promotionsRepositoryComponent.GetRepository<StickyWildsPromotionRepository>().PromoEnabled;
			base.OnInitialize();
		}

		/// <summary>The on start.</summary>
		protected override void OnStart()
		{
			base.OnStart();

			// Handlers are attached only when promo is on, and OnStop detaches under the same
			// flag, so subscribe and unsubscribe stay paired.
			if (this.IsPromoEnabled)
			{
				GameEnvironment.GameStateMachine.FreeSpinRecovery.ParamedEntered += this.FreeSpinRecoveryOnParamedEntered;
				GameEnvironment.SlotState.StartFreeSpins += this.OnStartFreeSpins;
			}
		}

		/// <summary>
		/// The on stop.
		/// </summary>
		protected override void OnStop()
		{
			if (this.IsPromoEnabled)
			{
				GameEnvironment.SlotState.StartFreeSpins -= this.OnStartFreeSpins;
				GameEnvironment.GameStateMachine.FreeSpinRecovery.ParamedEntered -= this.FreeSpinRecoveryOnParamedEntered;
			}

			base.OnStop();
		}

		/// <summary>
		/// The on start free spins.
		/// </summary>
		/// <param name="response">
		/// The response.
		/// </param>
		private void OnStartFreeSpins(SpinResponseEx response)
		{
			// Seeds the total win with the amount carried into free spins, so the panel starts
			// from that figure instead of zero.
			this.ShowTotalWinInfo.SetRecoveryTotalWin(response.InitialFsWinAmount);
		}

		/// <summary>
		/// The free spin recovery on paramed entered.
		/// </summary>
		/// <param name="current">
		/// The current.
		/// </param>
		/// <param name="previous">
		/// The previous.
		/// </param>
		private void FreeSpinRecoveryOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
		{
			// On recovery the total is rebuilt from the current response including the initial
			// amount, so the shown win does not drop after a restore.
			this.ShowTotalWinInfo.SetRecoveryTotalWin(FreeSpinWinAmountCalculator.CalculateWithInitialAmount(current));
		}

		#endregion
	}
}
