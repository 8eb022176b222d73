/*
 * A scene-backed widget for the re-completion indication that looks up its child nodes by id and
 * exposes setters that post named events to each node's state machine. Visibility and wording
 * changes go through those state machine events, while the count is written directly into the text
 * node's renderer. The button's Clicked event is forwarded as IndicationClicked for the presenter
 * to handle.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Recompletion.View
{
    using System;
    using ContentSystem;
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    using Viper.Extensions;
    using Monosyne.Ext;

    [SceneResource("SlotoCardsVer2/Album/Icons/sceneSCAlbumRecopletion.object", ScreenConstructor.XS1280X800, SceneVersion.V1)]
    public class AlbumRecompletionIndicationView : UIControlV3, IAlbumRecompletionIndicationView
    {
        public ControlNode _recompletionIndication;
        public ButtonNode _btn_recompletion;
        public BitmapTextNode _recompletionIndicationTxt;
        public ControlNode _complitionTxt;
        /// <summary>
        /// Starts with an empty handler so invoking it with no subscribers cannot throw a
        /// NullReferenceException.
        /// </summary>
        public event Action IndicationClicked = () => { };

        public AlbumRecompletionIndicationView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // Requires _btn_recompletion to have been assigned by InitializeComponents before this
            // constructor body runs; a null field here would throw.
            _btn_recompletion.Clicked += () =>
            {
                IndicationClicked();
            };
        }


        /// <summary>
        /// The view is itself the scene node that the presenter adds to the indications container.
        /// </summary>
        public AbstractNode Node
        {
            get { return this; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching on dispose removes the node from its parent, so a disposed view does
                // not stay inside the container.
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        public void SetCompletionActive(bool active)
        {
            if (active)
            {
                RecompletionIndication_Show();
            }
            else
            {
                RecompletionIndication_Hide();
            }
        }

        public void SetRecompletionButtonActive(bool active)
        {
            // Active maps to the button's "up" state and inactive to its "hidden" state rather
            // than to a separate visibility flag.
            if (active)
            {
                Btn_recompletion_Up();
            }
            else
            {
                Btn_recompletion_Hidden();
            }
        }

        public void SetCompletionCount(string countStr)
        {
            _recompletionIndicationTxt.TextLineRenderer.Text = countStr;
        }

        /// <summary>
        /// Single posts "complition" and Plural posts "complitions" to the text node; any other
        /// value posts nothing and leaves the current wording.
        /// </summary>
        public void SetCompletionState(RecompletionCountState state)
        {
            switch (state)
            {
                case RecompletionCountState.Single:
                    ComplitionTxt_Complition();
                    break;

                case RecompletionCountState.Plural:
                    ComplitionTxt_Complitions();
                    break;
            }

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

        public void Btn_recompletion_NoSoundHover()
        {
            _btn_recompletion.PostStateMachineEvent("noSoundHover");
        }


        public void Btn_recompletion_YesSoundHover()
        {
            _btn_recompletion.PostStateMachineEvent("yesSoundHover");
        }


        public void Btn_recompletion_Up()
        {
            _btn_recompletion.PostStateMachineEvent("up");
        }

        public void Btn_recompletion_Hidden()
        {
            _btn_recompletion.PostStateMachineEvent("hidden");
        }



        protected override void InitializeComponents()
        {
            // The two text nodes are searched under _recompletionIndication rather than the scene
            // root, so that node must be found first; the base implementation is called only after
            // all fields are set.
            _recompletionIndication = _sceneObject.FindById<ControlNode>("recompletionIndication");
            _btn_recompletion = _sceneObject.FindById<ButtonNode>("btn_recompletion");
            _recompletionIndicationTxt = _recompletionIndication.FindById<BitmapTextNode>("recompletionIndicationTxt");
            _complitionTxt = _recompletionIndication.FindById<ControlNode>("ComplitionTxt");


            base.InitializeComponents();
        }
    }



}
