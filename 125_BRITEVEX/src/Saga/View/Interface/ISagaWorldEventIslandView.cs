/*
 * Event island view on the world map. It raises a click event, sets the timer text, toggles the
 * default and dynamic icons separately, sets an image icon and removes the dynamic icon.
 */
using System;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Interface
{
    public interface ISagaWorldEventIslandView : IPresenterView
    {
        event Action EventIslandClicked;

        void SetTimerText(string timerText);

        void SetDefaultIconHidden(bool value);

        void SetDynamicIconHidden(bool value);

        void SetIcon(ImageStreamNode image);

        void RemoveDynamicIcon();
    }
}
