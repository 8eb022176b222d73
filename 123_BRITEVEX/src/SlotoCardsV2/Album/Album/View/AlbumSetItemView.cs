/*
 * Draws one album set tile: a logo loaded from a URL inside the set icon button, a progress bar
 * with text, a wild marker and a second, shiny progress bar. SetData fills these from an
 * AlbumSetViewData and keeps the data, so a click on the icon reports that data's State through
 * ItemClicked. SetShinableState, SetRegularState and the Node_Event methods only post named events
 * to state machines in the scene.
 */
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using System;
using Monosyne.Ext;
using BRITEVEX.Viper.Extensions;
using ContainerNode = Monosyne.Scene.V3.ContainerNode;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    [SceneResource("SlotoCardsVer2/Album/SetItem/sceneSCAlbumSetItem.object", ScreenConstructor.SceneScreenContext, SceneVersion.ShortAspectRatioMirrored)]
    public class AlbumSetItemView : UIControlV3
    {
        /// <summary>
        /// The logo node is created in code and placed inside the SetContainer node under the set
        /// icon.
        /// </summary>
        private readonly WebImageNode _logoImage;
        /// <summary>
        /// Holds the latest data passed to SetData, and the click handler reads its State.
        /// </summary>
        private AlbumSetViewData _viewData;

        public event Action<SetState> ItemClicked = _ => { };

        public AlbumSetItemView(ContainerNode rootNode, IHierarchicContentManager contentManager, SF.Common.Network.WebImageLoader webImageLoader) : base(rootNode, contentManager)
        {
            _logoImage = new WebImageNode(Game, webImageLoader, true);
            _setContainer.AddChild(_logoImage);

            // The state is read when the click happens, so it reflects the most recent SetData.
            // SetData must run before the first click, because _viewData is null until then.
            _setIcon.Clicked += () => ItemClicked(_viewData.State);
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        public void SetData(AlbumSetViewData data)
        {
            _viewData = data;
            // When WildShown is false, the wild marker is hidden.
            _wildIndication.Hidden = !data.WildShown;
            _logoImage.Url = data.LogoUrl;
            _progressBar.Numeric.Value = data.Progress;
            _progressTxt.TextLineRenderer.Text = data.ProgressStr;

            // The shiny text and bar are written only for shinable sets. For other sets they keep
            // whatever values they last held.
            if(data.IsShinable)
            {
                _progressTxtShiny.TextLineRenderer.Text = data.ShinyProgressStr;
                _progressBarShinyprogressBar.Numeric.Value = data.ShinyProgress;
            }
        }

        /// <summary>
        /// Starts the shiny bar's animation, and SetRegularState fades it instead. Neither method
        /// checks IsShinable.
        /// </summary>
        public void SetShinableState()
        {
            ProgressBarShiny_StartAnim();
        }

        public void SetRegularState()
        {
            ProgressBarShiny_Fade();
        }

        /// <summary>
        /// The methods below post one named state-machine event each, and the names must match the
        /// states in the scene asset.
        /// </summary>
        public void SetIcon_NoSoundHover()
        {
            _setIcon.PostStateMachineEvent("noSoundHover");
        }

        public void SetIcon_YesSoundHover()
        {
            _setIcon.PostStateMachineEvent("yesSoundHover");
        }

        public void SetIcon_Up()
        {
            _setIcon.PostStateMachineEvent("up");
        }

        public void ProgressBarShiny_Default()
        {
            _progressBarShiny.PostStateMachineEvent("default");
        }

        public void ProgressBarShiny_Static()
        {
            _progressBarShiny.PostStateMachineEvent("static");
        }

        public void ProgressBarShiny_StartAnim()
        {
            _progressBarShiny.PostStateMachineEvent("startAnim");
        }

        public void ProgressBarShiny_Fade()
        {
            _progressBarShiny.PostStateMachineEvent("fade");
        }
        
        /// <summary>
        /// Nodes at the root level are found first, then the children inside them. The shiny bar's
        /// inner bar has the same id "progressBar" as the main bar, so it is searched inside
        /// _progressBarShiny to reach the other node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _setIcon = _sceneObject.FindById<ButtonNode>("SetIcon");
            _progressBar = _sceneObject.FindById<ProgressBarNode>("progressBar");
            _progressBarShiny = _sceneObject.FindById<ControlNode>("progressBarShiny");
            _testCounterPuzzle = _sceneObject.FindById<BitmapTextNode>("testCounterPuzzle");
            _wildIndication = _sceneObject.FindById<ContainerNode>("wildIndication");
            _setContainer = _setIcon.FindById<ColorCorrectionNode>("SetContainer");
            _progressTxt = _progressBar.FindById<BitmapTextNode>("progressTxt");
            _progressBarShinyprogressBar = _progressBarShiny.FindById<ProgressBarNode>("progressBar");
            _progressTxtShiny = _progressBarShinyprogressBar.FindById<BitmapTextNode>("progressTxtShiny");
            base.InitializeComponents();
        }

        #region SceneReferences

        /// <summary>
        /// Public scene references, filled only by InitializeComponents.
        /// </summary>
        public ButtonNode _setIcon;
        public ProgressBarNode _progressBar;
        public ControlNode _progressBarShiny;
        public BitmapTextNode _testCounterPuzzle;
        public ContainerNode _wildIndication;
        public ColorCorrectionNode _setContainer;
        public BitmapTextNode _progressTxt;
        public ProgressBarNode _progressBarShinyprogressBar;
        public BitmapTextNode _progressTxtShiny;

        #endregion
    }
}
