/*
 * Command whose Result is the task of showing a popup through the controller's CreateAndShowPopup.
 * The popup comes from an initialize command, run through ProcessInitializePopupCommand. That
 * method is handed to CreateAndShowPopup as the factory, so the popup is created when
 * CreateAndShowPopup calls it. Result stays null until Execute runs.
 */
using System.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.AutofacExtensions.Controllers;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent
{
    public class ShowUnitPopupCommand<T> : ICommandWithResult<Task> where T : PopupV3<Monosyne.Unit>
    {
        #region Fields

        private readonly ControllerBase _controller;
        private readonly IOverlayFactory _loadingOverlayFactory;
        private readonly ICommandWithResult<T> _initializePopupCommand;
        /// <summary>
        /// Called once per Execute, so the token reflects the owner's state at that moment.
        /// </summary>
        private readonly System.Func<CancellationToken> _stopTokenSource;
        private readonly IShowingBehavior<Monosyne.Scene.V3.AbstractNode> _showingBehavior;

        #endregion Fields

        #region Add properties

        public Task Result { get; private set; }

        #endregion Add properties

        #region Construction

        /// <summary>
        /// showingBehavior is optional; CustomizablePopupCommandBuilder builds this command without
        /// one, so null is passed on.
        /// </summary>
        public ShowUnitPopupCommand(ControllerBase controller, IOverlayFactory loadingOverlayFactory, ICommandWithResult<T> initializePopupCommand, System.Func<CancellationToken> stopTokenSource, IShowingBehavior<Monosyne.Scene.V3.AbstractNode> showingBehavior = null)
        {
            _controller = controller;
            _loadingOverlayFactory = loadingOverlayFactory;
            _initializePopupCommand = initializePopupCommand;
            _stopTokenSource = stopTokenSource;
            _showingBehavior = showingBehavior;
        }

        #endregion Construction

        #region Implementation of ICommand

        public void Execute()
        {
            Result = _controller.CreateAndShowPopup<Monosyne.Unit, Monosyne.Scene.V3.AbstractNode>(_loadingOverlayFactory,
                ProcessInitializePopupCommand, stopToken: _stopTokenSource(), showingBehavior: _showingBehavior);
        }

        private T ProcessInitializePopupCommand()
        {
            _initializePopupCommand.Execute();
            // The initialize command sets its Result during Execute, so these two calls must stay
            // in this order.
            return _initializePopupCommand.Result;
        }

        #endregion Implementation of ICommand
    }
}
