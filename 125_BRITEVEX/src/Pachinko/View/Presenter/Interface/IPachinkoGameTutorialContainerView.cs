/*
 * Tutorial container that zooms the sockets in and out and raises SocketClicked with an index.
 */
using System;

namespace BRITEVEX.Pachinko.View.Presenter.Interface
{
    public interface IPachinkoGameTutorialContainerView
    {
        event Action<int> SocketClicked;

        void ZoomInSockets();

        void ZoomOutSockets();
    }
}
