/*
 * Chooses the presenter for the total-win display based on the sticky-wilds promo. With the promo
 * on, it builds an accumulative manual-balance presenter whose free-spin total adds in the initial
 * free-spin win. Otherwise it uses the default presenter.
 */
namespace BRITEVEX.Machines.Slots.Games.Game012.Slot
{
	using Monosyne.Scene.V3;

	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
	using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
	using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
	using BRITEVEX.Machines.Utils;

	/// <summary>
	/// The orient secrets faceliftBottomPanel presenter factory.
	/// </summary>
	internal class OrientSecretsFaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
	{
		#region Methods

		/// <summary>
		/// The create show total win info presenter.
		/// </summary>
		/// <returns>
		/// The <see cref="IShowTotalWinInfoPresenter"/>.
		/// </returns>
		public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
		{
			// The cast needs BottomPanelComponent to be an
			// OrientSecretsFaceliftBottomPanelComponent, or it throws InvalidCastException.
			// IsPromoEnabled is set only in that component's OnInitialize and is false before
			// then.
			return ((OrientSecretsFaceliftBottomPanelComponent)(object)this.BottomPanelComponent).IsPromoEnabled
				? new ManualBalanceAccumulativeTotalWinInfoPresenter(
					this.BottomPanel,
					this.BottomPanelComponent,
					((ControlNode)this.BottomPanel).FramePulse,
					this.BetManager,
					GameEnvironment.SlotState,
					response => false).SetFreeSpinsWinAmountCalculator(FreeSpinWinAmountCalculator.CalculateWithInitialAmount)
				: base.CreateShowTotalWinInfoPresenter();
		}

		#endregion
	}
}
