/*
 * Declares a tutorial view that raises video-button and swipe events and lets a presenter drive
 * the back and next buttons, the video button, the page dots and the popup or content layout.
 */
using System;
using Monosyne.Input;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Tutorial.View.Interface
{
    public interface IClanTutorialView : IPresenterView
    {
        event Action VideoButtonClicked;
        event Action<SwipeDirection> Swiped;
        
        ButtonNode BackButton { get; }
        ButtonNode NextButton { get; }
        void ArrowNextButtonUp();
        void ArrowNextButtonDisable();
        void ArrowBackButtonUp();
        void ArrowBackButtonDisable();
        void InitViewAsPopup();
        void InitViewAsContent();
        void ShowVideoButton();
        void HideVideoButton();
        void SetActiveDot(int index);
        Action[] DotsHideAction { get; }
    }
}
