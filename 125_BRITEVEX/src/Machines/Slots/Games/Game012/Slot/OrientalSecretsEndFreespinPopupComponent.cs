/*
 * Builds the end-of-free-spins popup from the current spin response through the UI factory,
 * passing the free-spin amounts, a hide flag stored earlier by WithHideBehaviour, and a number
 * formatter.
 */
using System;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI.Popups;
using SF.Common.UI;
using Monosyne;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Games.Game012.Slot
{
    public class OrientalSecretsEndFreespinPopupComponent : EndFreespinPopupComponent
	{
	    private bool _withHideBehaviour;                       

		public OrientalSecretsEndFreespinPopupComponent(EndFreespinPopupComponentHolder componentHolder) : base(componentHolder)
		{
		}

	    /// <summary>
	    /// The flag is read only inside CreatePopup, so it must be set before a popup is built;
	    /// calling without an argument turns it off.
	    /// </summary>
	    public void WithHideBehaviour(bool withHideBehaviour = false)
	    {
	        _withHideBehaviour = withHideBehaviour;
	    }

        protected override PopupV3<Unit> CreatePopup(SpinResponseEx current)
		{
			return MachinesUIFactory.CreateAndInitialize<EndFreeSpinPopup>()
				.WithTotalWin(current.FreeSpinsAmount)
				.WithSpinsWin(current.TotalFreeSpins)
                .WithHideBehaviour(_withHideBehaviour)
				.WithTextFormatter(fl => fl.ToCommaSeparatedStringWithFractional().Replace(',', 'a'));
		}
	}
}
