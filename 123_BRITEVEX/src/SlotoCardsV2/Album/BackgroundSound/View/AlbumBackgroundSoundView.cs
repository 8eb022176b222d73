/*
 * Wraps a scene node that controls the album background sound. Play and Pause post the "play" and
 * "off" events to that node's state machine. InitializeComponents must locate the node before
 * either call can work.
 */
namespace BRITEVEX.SlotoCardsV2.Album.BackgroundSound.View
{
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using SF.Common.UI.ModelView.V3;

    [SceneResource("SlotoCardsVer2/Album/Sounds/sceneAlbumBackgroundSound.object", ScreenConstructor.Scene3, ContentSystem.Scenes.SceneVersion.Version_0_1)]
    public class AlbumBackgroundSoundView : PopupV3<Monosyne.Unit>, IAlbumBackgroundSoundView
    {
        /// <summary>
        /// This is null until InitializeComponents finds the scene node with id "backgroundSound".
        /// </summary>
        public ControlNode _backgroundSound;

        public AlbumBackgroundSoundView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        #region outer methods
        /// <summary>
        /// Play and Pause are the calls the presenter uses, and each forwards to one state machine
        /// method.
        /// </summary>
        public void Play()
        {
            BackgroundSound_Play();
        }

        public void Pause()
        {
            BackgroundSound_Off();
        }
        #endregion

        #region methods
        public void BackgroundSound_Off()
        {
            _backgroundSound.PostStateMachineEvent("off");
        }

        public void BackgroundSound_Play()
        {
            _backgroundSound.PostStateMachineEvent("play");
        }
        #endregion

        protected override void InitializeComponents()
        {
            // The node is looked up before base initialization runs.
            _backgroundSound = _sceneObject.FindById<ControlNode>("backgroundSound");

            base.InitializeComponents();
        }
    }
}
