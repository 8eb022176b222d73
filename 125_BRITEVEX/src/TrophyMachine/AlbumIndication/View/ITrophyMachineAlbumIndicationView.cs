/*
 * Album indication view: a cancellable content view over an AbstractNode with a bool result, plus
 * an album name setter.
 */
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.TrophyMachine.AlbumIndication.View
{
    public interface ITrophyMachineAlbumIndicationView : IContentViewWithResult<bool, AbstractNode>, ICancellable
    {
        void SetAlbumName(string albumName);
    }
}
