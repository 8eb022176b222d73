/*
 * Command that shows a popup by adding it as a child of a given holder node, without going through
 * the controller. Execute builds the popup synchronously, attaches it and sets Result to a task
 * that completes when the popup raises Closed. At that point the popup is detached with
 * ComponentRemoveMode.Stop.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using System;
using Monosyne;
using Nito.AsyncEx;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent
{
    public class ShowUnitPopupOnHolderCommand<T> : ICommandWithResult<Task> where T : PopupV3<Monosyne.Unit>
    {
        #region Fields
        private readonly ContainerNode _holderScene;
        private readonly ICommandWithResult<T> _initializePopupCommand;
        #endregion Fields

        #region Add properties

        public Task Result { get; private set; }

        #endregion Add properties

        #region Construction

        public ShowUnitPopupOnHolderCommand(ContainerNode holderScene, ICommandWithResult<T> initializePopupCommand)
        {
            _holderScene = holderScene;
            _initializePopupCommand = initializePopupCommand;
        }

        #endregion Construction

        #region Implementation of ICommand

        public void Execute()
        {
            _initializePopupCommand.Execute();
            var popup = _initializePopupCommand.Result;
            _holderScene.AddChild(popup);
            var cs = new TaskCompletionSource();

            // Declared before it is assigned so the lambda can refer to itself and unsubscribe,
            // which makes the handler run only once.
            Action<Core.OperationResult<Monosyne.Unit>> onClosedActon = null;
            onClosedActon = result =>
            {
                popup.Closed -= onClosedActon;
                _holderScene.RemoveChild(popup, Monosyne.Components.ComponentRemoveMode.Stop);
                // The task completes after the popup is removed, and the close result value is not
                // passed on.
                cs.SetResult();
            };
            popup.Closed += onClosedActon;
            Result = cs.Task;
        }

        #endregion Implementation of ICommand
    }
}
