/*
 * View contract for one navigation button: it raises ButtonClicked, exposes its icon container,
 * and lets the caller switch it between active, reset and default-icon states.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.ViewModel;

namespace BRITEVEX.SlotoStore.Presenter.Interfaces
{
    public interface ISlotoStoreNavigationButton : IPresenterView
    {
        event Action ButtonClicked;
        ContainerNode IconContainer
        {
            get;
        }

        void SetButtonActive();
        void ResetButton();
        void SetDefaultIconImage();

        void SetSectionType(SlotoStoreSectionType btnType);
    }
}
