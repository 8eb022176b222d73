/*
 * Serves as the view for the conversion button, loaded from a scene. It raises IndicationClicked
 * when the button is clicked and shows or hides the button's frame through state machine events.
 * As the timer view, it writes countdown text into a label nested inside the button.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.View
{
    [SceneResource(@"SlotoCardsVer2/Album/Icons/sceneSCAlbumConversionDuplicates.object", ScreenConstructor.Width1920Height1080, SceneVersion.ScreenWide)]
    public class AlbumConversionDuplicatesIndicationView : UIControlV3, IAlbumConversionDuplicatesIndicationView, ITimerView
    {
        public ControlNode _albumConversionDuplicates;
        public ButtonNode _btn_ConversionDuplicates;
        public BitmapTextNode _albumTimerConversionDuplicatesTxt;

        /// <summary>
        /// Starts with an empty handler, so raising it never meets a null delegate, even after
        /// every subscriber is removed.
        /// </summary>
        public event Action IndicationClicked = () => {};

        public AlbumConversionDuplicatesIndicationView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // The button field must already be resolved when the base constructor returns, since
            // it is dereferenced here.
            _btn_ConversionDuplicates.Clicked += () =>
            {
                IndicationClicked();
            };
        }

        public AbstractNode Node => this;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching on dispose removes the view from the indication wrapper it was placed
                // into as content.
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets the button's Active flag and posts the matching show or hide event, so after this
        /// call the frame's state follows the flag.
        /// </summary>
        public void SetConversionButtonActive(bool active)
        {
            _btn_ConversionDuplicates.Active = active;
            if (active)
            {
                AlbumConversionDuplicates_ShowConversionDuplicates();
            }
            else
            {
                AlbumConversionDuplicates_HideConversionDuplicates();
            }
        }

        public void SetTimer(string timerString)
        {
            // Replaces the label text directly; any formatting is left to the caller.
            _albumTimerConversionDuplicatesTxt.TextLineRenderer.Text = timerString;
        }

        public void AlbumConversionDuplicates_ShowConversionDuplicates()
        {
            _albumConversionDuplicates.PostStateMachineEvent("showConversionDuplicates");
        }

        public void AlbumConversionDuplicates_HideConversionDuplicates()
        {
            _albumConversionDuplicates.PostStateMachineEvent("hideConversionDuplicates");
        }

        /// <summary>
        /// Each Btn_ method posts one named event to the button's own state machine, separate from
        /// the outer frame's.
        /// </summary>
        public void Btn_ConversionDuplicates_NoSoundHover()
        {
            _btn_ConversionDuplicates.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_ConversionDuplicates_YesSoundHover()
        {
            _btn_ConversionDuplicates.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_ConversionDuplicates_Up()
        {
            _btn_ConversionDuplicates.PostStateMachineEvent("up");
        }

        public void Btn_ConversionDuplicates_Hidden()
        {
            _btn_ConversionDuplicates.PostStateMachineEvent("hidden");
        }

        protected override void InitializeComponents()
        {
            // Lookups nest: the button is searched inside the frame and the label inside the
            // button, so the scene must keep that hierarchy.
            _albumConversionDuplicates = _sceneObject.FindById<ControlNode>("albumConversionDuplicates");
            _btn_ConversionDuplicates = _albumConversionDuplicates.FindById<ButtonNode>("btn_ConversionDuplicates");
            _albumTimerConversionDuplicatesTxt = _btn_ConversionDuplicates.FindById<BitmapTextNode>("albumTimerConversionDuplicatesTxt");
            base.InitializeComponents();
        }
    }
}
