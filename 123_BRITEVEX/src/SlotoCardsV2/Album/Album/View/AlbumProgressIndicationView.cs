/*
 * Shows the album's collection progress. A text node displays a string supplied by the caller, and
 * state-machine events on the progress node show or hide the indicator. InitializeComponents finds
 * the progress node first and then its text child.
 */
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.Viper.Extensions;
using ContainerNode = Monosyne.Scene.V3.ContainerNode;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    [SceneResource("SlotoCardsVer2/Album/Icons/sceneSCAlbumProgress.object", ScreenConstructor.SceneScreenContext, SceneVersion.ShortAspectRatioMirrored)]
    public class AlbumProgressIndicationView : UIControlV3, IAlbumProgressIndicationView
    {
        public AlbumProgressIndicationView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// When disposing, the view detaches itself from its parent node before base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The string is written exactly as given, so the caller does all formatting.
        /// </summary>
        public void SetCollectProgress(string progressStr)
        {
            _albumProgressTxt.TextLineRenderer.Text = progressStr;
        }

        /// <summary>
        /// The show and hide methods only post events and do not touch the text.
        /// </summary>
        public void AlbumProgress_ShowAlbumProgress()
        {
            _albumProgress.PostStateMachineEvent("showAlbumProgress");
        }

        public void AlbumProgress_HideAlbumProgress()
        {
            _albumProgress.PostStateMachineEvent("hideAlbumProgress");
        }
        
        /// <summary>
        /// _albumProgressTxt is searched inside _albumProgress, so the parent lookup has to come
        /// first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _albumProgress = _sceneObject.FindById<ControlNode>("albumProgress");
            _albumProgressTxt = _albumProgress.FindById<BitmapTextNode>("albumProgressTxt");
            base.InitializeComponents();
        }

        #region SceneReferences

        public ControlNode _albumProgress;
        public BitmapTextNode _albumProgressTxt;

        #endregion
    }
}
