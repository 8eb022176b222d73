/*
 * Turns a popup path and one reusable initialize command into an IShowPopupCommandBuilder, so
 * ShowPopupComponent can show a popup of type TPopupV3 loaded from a configured path. Build copies
 * the path, the event info and the sharing pieces of the context into the initialize command. It
 * then wraps that command in a ShowUnitPopupCommand that uses the context's controller, loading
 * overlay and stop token source.
 */
using SF.Common.UI;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common
{
    public class CustomizablePopupCommandBuilder<TPopupV3> : IShowPopupCommandBuilder
        where TPopupV3 : PopupV3<Monosyne.Unit>, IStartable, IShareable
    {
        #region Fields

        private readonly string _popupPath;
        private readonly IShowPopupInitializeCommandWithData<TPopupV3> _initializeCommand;

        #endregion Fields

        #region Construction

        public CustomizablePopupCommandBuilder(string popupPath, IShowPopupInitializeCommandWithData<TPopupV3> initializeCommand)
        {
            _popupPath = popupPath;
            _initializeCommand = initializeCommand;
        }

        #endregion Construction

        #region Overrides of IShowPopupCommandBuilder

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            // The same initialize command instance serves every Build call, so each call
            // overwrites the data stored by the one before; the data must be in place before the
            // returned command runs it.
            _initializeCommand.SetData(_popupPath, showPopupEventInfo, context.MachineUiFactory, context.ShareAction, context.MachinePopupSharingSettings);
            return new ShowUnitPopupCommand<TPopupV3>(context.Controller, context.LoadingOverlayFactory, _initializeCommand, context.StopTokenSource);
        }
        #endregion Overrides of IShowPopupCommandBuilder
    }
}
