using System;
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.TrophyMachine.WinningScreen.View
{
    /// <summary>
    /// Represents winning screen view.
    /// </summary>
    internal interface ITrophyMachineWinningScreenView : IContentViewWithResult<Unit, AbstractNode>
    {
        #region Events

        /// <summary>
        /// Happens when ok button  clicked.
        /// </summary>
        event Action OkButtonClicked;

        #endregion

        /// <summary>
        /// Adds winning item to view.
        /// </summary>
        /// <param name="item">Winning item.</param>
        void AddItem(TrophyMachineWinningScreenItemView item);

        /// <summary>
        /// Sets OK button active.
        /// </summary>
        /// <param name="active">Is button active.</param>
        void SetOkButtonActive(bool active);
    }
}
