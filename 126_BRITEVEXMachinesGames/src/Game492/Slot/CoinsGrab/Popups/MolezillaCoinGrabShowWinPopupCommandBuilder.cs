/*
 * Builds the command that shows the coins-grab win popup. It passes the event info's total win and
 * respin count, the popup object path, and the context's controller, loading overlay factory, UI
 * factory, stop token source and default showing behavior to a ShowUnitPopupCommand for
 * MolezillaCoinGrabWinPopup.
 */
using System.Threading.Tasks;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.Popups
{
    public class MolezillaCoinGrabShowWinPopupCommandBuilder : IShowPopupCommandBuilder
    {
        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            // Any other event info type throws InvalidCastException here. The coins-grab end popup
            // step creates this type.
            var molezillaCoinGrabWinPopupEventInfo = (MolezillaCoinGrabWinPopupEventInfo)showPopupEventInfo;
            return new ShowUnitPopupCommand<MolezillaCoinGrabWinPopup>(
				context.Controller,
				context.LoadingOverlayFactory,
				new MolezillaCoinGrabWinPopupInitializeCommand("slot/popups/coinGrab/win.object", molezillaCoinGrabWinPopupEventInfo.TotalWin, molezillaCoinGrabWinPopupEventInfo.TotalRespins, context.MachineUiFactory, molezillaCoinGrabWinPopupEventInfo), 
				context.StopTokenSource, 
				context.DefaultShowingBehavior);
        }
    }
}
