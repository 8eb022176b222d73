/*
 * Declares the clan navigation popup view. It raises close and on-show events, takes bar buttons
 * with an order, a More button and More menu buttons, opens and closes the More menu, and exposes
 * content holders, the close button and a frame pulse.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Navigation.View
{
    public interface IClanNavigationPopup : IPresenterView, IDisposable
    {
        event Action ClosedButtonClicked;
        event Action PopupOnShow;

        /// <summary>
        /// order gives the button's place on the bar.
        /// </summary>
        void AddNewNavigationBarButton(AbstractNode button, int order);

        void AddMoreButton(AbstractNode button);

        void AddMoreMenuButton(AbstractNode button);

        /// <summary>
        /// Task is written with its full namespace because System.Threading.Tasks is not imported
        /// here.
        /// </summary>
        System.Threading.Tasks.Task ShowMoreMenu();

        void CloseMoreMenu();

        void ClosePopup();

        /// <summary>
        /// Container nodes for main content, the preview of the user's own clan, and two further
        /// content slots.
        /// </summary>
        ContainerNode MainContentHolder { get; }
        ContainerNode PreviewMyClanContentHolder { get; }
        ContainerNode ContentHolderOne { get; }
        ContainerNode ContentHolderTwo { get; }

        ButtonNode CloseBtn { get; }

        /// <summary>
        /// Hides the bar, for example when the popup is built without it.
        /// </summary>
        void HideNavigationBar();

        IFramePulse FramePulse { get; }
    }
}
