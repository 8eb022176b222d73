/*
 * Lays out one album cover in the archive picker: it finds its child nodes in a scene object,
 * shows the cover from a web image URL and reports clicks upward. SetData turns an
 * ArchivedIterationViewData into state-machine events on the completed and recompletion
 * indicators, and it keeps the data so a later click can send it back. Each visual change is a
 * named string event posted to a scene node. The public helper methods only post those events, so
 * the scene asset has to define the matching state names.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Viper.Extensions;
using SF.Common.UI.ModelView;
using System;
using Monosyne.Ext;
using Monosyne.Content;
using SF.Common.Network;

namespace  BRITEVEX.SlotoCardsV2.Album.Archive.View
{
    /// <summary>
    /// The scene asset path picks the layout that InitializeComponents searches by id.
    /// </summary>
    [SceneResource("SlotoCardsVer2/AlbumMenu/Archive/sceneItemArchive@.object", ScreenConstructor.BaseUi)]
    public class ArchivedAlbumItemView : UIControlV3
    {
        /// <summary>
        /// Holds the cover image that is created in the constructor and placed under
        /// _outside_cover_holder. Its Url is set on each SetData call.
        /// </summary>
        private readonly WebImageNode _logoImage;

        /// <summary>
        /// Stays null until SetData runs. A click before then sends null to ItemClicked
        /// subscribers.
        /// </summary>
        private ArchivedIterationViewData _viewData;

        /// <summary>
        /// Starts with an empty handler so that it can be raised with no subscriber and not throw.
        /// </summary>
        public event Action<ArchivedIterationViewData> ItemClicked = arg => { };

        public ButtonNode _albumBtn;
        public ControlNode _indicationCountProgress;
        public ControlNode _indicationCompleted;
        public ControlNode _recompletionIndication;
        public ColorCorrectionNode _album;
        public BitmapTextNode _indicationCountProgressTxt;
        public BitmapTextNode _recompletionIndicationTxt;
        public ControlNode _complitionTxt;
        public ContainerNode _outside_cover_holder;

        /// <summary>
        /// The node fields used here are assigned in InitializeComponents, so that method must have
        /// run during base construction before this body does.
        /// </summary>
        public ArchivedAlbumItemView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader)
            : base(rootNode, contentManager)
        {
            // The loader comes from the caller, so every item can share one loader.
            var imageNode = new WebImageNode(Game, webImageLoader, true);
            _logoImage = imageNode;
            _outside_cover_holder.AddChild(imageNode);

            // The handler reads _viewData at click time rather than when it is attached, so a
            // later SetData call changes what is reported.
            _albumBtn.Clicked += () =>
            {
                ItemClicked(_viewData);
            };
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching only for managed disposal takes the node out of its holder before the base
            // class releases it.
            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Can be called again on the same item. Each call sets both indicators and the cover
        /// again, so nothing is left from earlier data.
        /// </summary>
        public void SetData(ArchivedIterationViewData data)
        {
            _viewData = data;

            if (data.ShowCompleted)
            {
                IndicationCompleted_Appear();
            }
            else
            {
                IndicationCompleted_Hide();
            }

            // None hides the recompletion badge. ChangeToComplete picks the "complition" text
            // state, and every other non-None value picks "complitions". In each non-None case the
            // text comes from CompletionProgressStr.
            if (data.CompletionProgressState != CompletionProgressState.None)
            {
                RecompletionIndication_Show();
                _recompletionIndicationTxt.TextLineRenderer.Text = data.CompletionProgressStr;

                if (data.CompletionProgressState == CompletionProgressState.ChangeToComplete)
                {
                    ComplitionTxt_Complition();
                }
                else
                {
                    ComplitionTxt_Complitions();
                }
            }
            else
            {
                RecompletionIndication_Hide();
            }

            // The cover is set last, after the indicator states.
            _logoImage.Url = data.CoverUrl;
        }

        /// <summary>
        /// Visibility is the inverse of Hidden. The node stays in place, so a hidden item can be
        /// used again later.
        /// </summary>
        public void SetActive(bool active)
        {
            Hidden = !active;
        }

        public void AlbumBtn_NoSoundHover()
        {
            _albumBtn.PostStateMachineEvent("noSoundHover");
        }

        public void AlbumBtn_YesSoundHover()
        {
            _albumBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void AlbumBtn_Up()
        {
            _albumBtn.PostStateMachineEvent("up");
        }

        public void AlbumBtn_Dis()
        {
            _albumBtn.PostStateMachineEvent("dis");
        }

        public void IndicationCountProgress_Hide()
        {
            _indicationCountProgress.PostStateMachineEvent("hide");
        }
        public void IndicationCountProgress_Appear()
        {
            _indicationCountProgress.PostStateMachineEvent("appear");
        }
        public void IndicationCountProgress_Disappear()
        {
            _indicationCountProgress.PostStateMachineEvent("disappear");
        }
        public void IndicationCompleted_Hide()
        {
            _indicationCompleted.PostStateMachineEvent("hide");
        }
        public void IndicationCompleted_Appear()
        {
            _indicationCompleted.PostStateMachineEvent("appear");
        }
        public void IndicationCompleted_Disappear()
        {
            _indicationCompleted.PostStateMachineEvent("disappear");
        }
        public void RecompletionIndication_Hide()
        {
            _recompletionIndication.PostStateMachineEvent("hide");
        }
        public void RecompletionIndication_Show()
        {
            _recompletionIndication.PostStateMachineEvent("show");
        }
        public void ComplitionTxt_Complition()
        {
            _complitionTxt.PostStateMachineEvent("complition");
        }
        public void ComplitionTxt_Complitions()
        {
            _complitionTxt.PostStateMachineEvent("complitions");
        }

        /// <summary>
        /// Every lookup below the top level searches inside an earlier result. For example, the
        /// cover holder is found through _album, which is found through _albumBtn. The order of
        /// these lines therefore matters.
        /// </summary>
        protected override void InitializeComponents()
        {
            _albumBtn = _sceneObject.FindById<ButtonNode>("albumBtn");
            _indicationCountProgress = _sceneObject.FindById<ControlNode>("indicationCountProgress");
            _indicationCompleted = _sceneObject.FindById<ControlNode>("indicationCompleted");
            _recompletionIndication = _sceneObject.FindById<ControlNode>("recompletionIndication");
            _album = _albumBtn.FindById<ColorCorrectionNode>("album");
            _indicationCountProgressTxt = _indicationCountProgress.FindById<BitmapTextNode>("indicationCountProgressTxt");
            _recompletionIndicationTxt = _recompletionIndication.FindById<BitmapTextNode>("recompletionIndicationTxt");
            _complitionTxt = _recompletionIndication.FindById<ControlNode>("ComplitionTxt");
            _outside_cover_holder = _album.FindById<ContainerNode>("outside_cover_holder");
            base.InitializeComponents();
        }
    }
}
