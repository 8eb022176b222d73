/*
 * Adds a PopupOpened event and ClosePopup to a presenter view.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelRush.Presenter
{
    public interface ILevelRushAutoClosable : IPresenterView
    {
        event Action PopupOpened;

        void ClosePopup();
    }
}
