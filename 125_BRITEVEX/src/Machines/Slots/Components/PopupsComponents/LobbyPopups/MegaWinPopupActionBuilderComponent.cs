/*
 * Defers the mega-win popup. HandleEvent only records the spin response, and BuildMegaWinAction
 * wraps the base display logic in an interval action that can be sequenced with other actions.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using System;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Actions;
using Monosyne.Attributes;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups
{
    internal class MegaWinPopupActionBuilderComponent : MegaWinPopupComponent
    {
        private SpinResponseEx _currentResponse;

        public MegaWinPopupActionBuilderComponent(ControllerFactory controllerFactory,
            InvisibleOverlayFactory loadingOverlayFactory)
            : base(controllerFactory, loadingOverlayFactory)
        {
        }

        public override Task HandleEvent(SpinResponseEx current, SpinResponseEx previous)
        {
            _currentResponse = current;
            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Must run after HandleEvent has stored a response, because the base reads
        /// current.WinType; previous is passed as null, and the base checks never read it.
        /// </summary>
        public AbstractIntervalAction BuildMegaWinAction()
        {
            return new FuncIntervalAction(async () =>
                {
                    await base.HandleEvent(_currentResponse, null);
                }
            );
        }
    }
}
