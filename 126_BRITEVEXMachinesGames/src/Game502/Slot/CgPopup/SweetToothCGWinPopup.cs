/*
 * Builds the command that shows the coins grab popup: a ShowUnitPopupCommand for
 * SweetToothCGWelcomePopup, whose initialize command gets the stored path, the machine UI factory
 * and the event info. The controller, loading overlay factory, stop token source and showing
 * behavior all come from the context given to Build.
 */
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Games.Game502.Slot.CgPopup
{
    public class SweetToothCGWinPopup : IShowPopupCommandBuilder
    {
        private readonly string _popupPath;

        /// <summary>
        /// The path defaults to null and is passed unchanged to the initialize command on every
        /// Build.
        /// </summary>
        public SweetToothCGWinPopup(string popupPath = null)
        {
            _popupPath = popupPath;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            return new ShowUnitPopupCommand<SweetToothCGWelcomePopup>(context.Controller,
                                                                    context.LoadingOverlayFactory,
                                                                              new SimpleFloatingPopupInitializeCommand<SweetToothCGWelcomePopup>(_popupPath,
                                                                                                                          context.MachineUiFactory,
                                                                                                                          showPopupEventInfo),
                                                                    context.StopTokenSource,
                                                                    context.DefaultShowingBehavior);
        }
    }
}
