/*
 * Declares a view with a bool result that takes the album name it shows.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.AceMachine.AlbumIndication.View
{
    public interface IAceMachineAlbumIndicationView : IContentViewWithResult<bool, AbstractNode>
    {
        void SetAlbumName(string albumName);
    }
}
