/*
 * Intro popup view raising play, info and last scene events, with calls to configure the popup,
 * set the background url and the coins prize, and open the curtains.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.ElevatorMiniGame.Game.Intro.View
{
    internal interface IElevatorMiniGameIntroPopup : IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable
    {
        event Action PlayClicked;
        event Action InfoClicked;
        event Action IntroLastScene;

        void ConfigurePopup();
        void SetBackground(string url);
        void SetCoinsPrize(string value);
        void OpenCurtains();
    }
}
