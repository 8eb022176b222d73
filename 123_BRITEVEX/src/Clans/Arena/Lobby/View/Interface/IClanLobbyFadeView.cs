/*
 * Declares a fade view that exposes its main container node.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Lobby.View.Interface
{
    public interface IClanLobbyFadeView: IPresenterView
    {
        ContainerNode MainContainer { get; }
    }
}
