using System;
using System.Threading.Tasks;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using SF.Common.UI;

namespace BRITEVEX.Machines.Games.Game296.Slot
{
    /// <summary>
    /// Shows the mega-win popup with the larger of the reported win and the current response's
    /// collapsing win amount.
    /// </summary>
    internal class SoaringSpinsMegaWinPopupComponent : MegaWinPopupComponent
    {
        public SoaringSpinsMegaWinPopupComponent(ControllerFactory controllerFactory, InvisibleOverlayFactory loadingOverlayFactory) : base(controllerFactory, loadingOverlayFactory, null)
        {
        }

        protected override Task ShowPopupInternal(WinType winType, double winAmount, IViewContext viewContext = null)
        {
            // For example, a reported win of 100 with a collapsing win of 250 shows 250. A
            // reported win of 300 with a collapsing win of 250 shows 300.
            double bonusWin = Math.Max(winAmount, StateMachine.MakeRequest.CurrentResponse.CollapsingWinAmount);
            return base.ShowPopupInternal(winType, bonusWin, viewContext);
        }
    }
}
