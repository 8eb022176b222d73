// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
// Its scene's path and node name are guessed (no file names them).
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.AceMachine.AlbumIndication.View
{
    /// <summary>Tells the player the machine is an archived album's, by the album's name; closed, it answers false.</summary>
    [SceneResource("AceMachine/Popups/AlbumIndication/sceneAlbumIndication.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    public class AceMachineAlbumIndicationView : PopupV3<bool>, IAceMachineAlbumIndicationView
    {
        public BitmapTextNode _albumName;

        public AceMachineAlbumIndicationView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        public void SetAlbumName(string albumName)
        {
            _albumName.TextRenderer.Text = albumName;
        }

        protected override void InitializeComponents()
        {
            _albumName = _sceneObject.FindById<BitmapTextNode>("albumName");
            base.InitializeComponents();
        }
    }
}
