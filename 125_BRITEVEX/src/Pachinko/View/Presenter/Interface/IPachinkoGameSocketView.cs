/*
 * Socket view addressed by int socket index. It shows or hides green and red markers, starts drops
 * and jackpot animations, and reports clicks and the end of an animation.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Pachinko.View.Presenter.Interface
{
    public interface IPachinkoGameSocketView : IPresenterView
    {
        event Action<int> SocketClicked;
        event Action SocketAnimationEnded;

        void SocketShowGreen(int socketIndex);
        void SocketShowRed(int socketIndex);
        void SocketHideGreen(int socketIndex);
        void SocketHideRed(int socketIndex);
        void SocketStartDrop(int socketIndex);
        void StartJackpotSocketAnimation(int socketIndex);
        void ZoomInOnField();
        void ShowClickToDrop();
        /// <summary>
        /// Takes the selected bucket index, unlike ShowClickToDrop.
        /// </summary>
        void HideClickToDrop(int selectedBucket);
    }
}
