// The program's own view of 125/TrophyMachine's album indication, written from its contract (ITrophyMachineAlbumIndicationView)
// and its registration (TrophyMachineBootstrapper); its scene's path is guessed (no file names it).
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.TrophyMachine.AlbumIndication.View
{
    /// <summary>Tells which album the machine's prizes go to; cancelling it closes it with false.</summary>
    [SceneResource("TrophyMachine/AlbumIndication/sceneAlbumIndication.object", ScreenConstructor.NoController)]
    public class TrophyMachineAlbumIndicationView : PopupV3<bool>, ITrophyMachineAlbumIndicationView
    {
        public TrophyMachineAlbumIndicationView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        public string AlbumName { get; private set; }

        public void SetAlbumName(string albumName)
        {
            AlbumName = albumName;
        }
    }
}
