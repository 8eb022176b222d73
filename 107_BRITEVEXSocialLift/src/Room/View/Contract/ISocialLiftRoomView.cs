/*
 * Room view: exposes web image nodes for the background and screen, raises close, change-room and
 * info-screen clicks, updates the floor text, starts and stops the background sound, and closes.
 */
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3.Widgets;
using System;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.SocialLift.Room.View.Contract
{
    public interface ISocialLiftRoomView : IPresenterView
    {
        WebImageNode BackgroundImageNode { get; }
        WebImageNode ScreenImageNode { get; }

        event Action CloseClicked;

        event Action ChangeRoomClicked;

        event Action InfoScreenClicked;

        void CloseView();

        void UpdateFloor(string floor);

        void StartBackgroundSound();
        
        void StopBackgroundSound();
    }
}
