/*
 * Drives a scene-backed album indication for the shiny card, loaded from the scene resource named
 * in the attribute. `InitializeComponents` finds the card node, its three buttons and the cooldown
 * text by id. The constructor wires two of those buttons to `IndicationClicked`. Callers change
 * what is shown through `SetState`, `SetActive` and `SetCountdown`. `SetState` maps each
 * indication state to a named event posted to the card's scene state machine. The remaining public
 * methods post hover, up and hidden events straight to each button's state machine.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.View
{
    #region Using Directives

    using System;
    using ContentSystem.Scenes;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using BRITEVEX.SlotoCardsV2.Album.Field4x4.View;
    using BRITEVEX.SlotoCardsV2.Album.Field6x9.View;
    using BRITEVEX.Viper.Extensions;

    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;

    using SF.Common.UI;
    using ScreenConstructor = SF.Common.UI.ScreenConstructor;

    #endregion


    [SceneResource("EvteriaCardsVer2/Album/Icons/sceneSCAlbumShinyCardEvteriaShow.object", ScreenConstructor.Generated, version: SceneVersion.V3)]
    public class AlbumShinyShowIndicationView :
            UIControlV3, 
            IAlbumShinyChallengeIndicationView, 
            IDisposable
    {
        /// <summary>
        /// These fields are filled by `InitializeComponents` from the scene ids, not by the
        /// constructor.
        /// </summary>
        public ControlNode _albumShinyCard;
        public ButtonNode _btn_shinyCard;
        public ButtonNode _btn_shinyPlayNow;
        public ButtonNode _btn_shinyCoolDown;
        public BitmapTextNode _coolDown;

        /// <summary>
        /// Starting with an empty delegate means the event can be raised with no subscribers
        /// without a null check.
        /// </summary>
        public event Action IndicationClicked = () => { };

        /// <summary>
        /// The body reads `_btn_shinyCard` and `_btn_shinyPlayNow`, so `InitializeComponents` must
        /// already have assigned them before it runs. Both buttons raise the same
        /// `IndicationClicked`; the cooldown button is not wired to it.
        /// </summary>
        public AlbumShinyShowIndicationView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            this._btn_shinyCard.Clicked += () =>
            {
                this.IndicationClicked();
            };
            this._btn_shinyPlayNow.Clicked += () =>
            {
                this.IndicationClicked();
            };
        }


        /// <summary>
        /// On an explicit dispose the view first removes itself from its parent node, then lets the
        /// base class release its resources.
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
        /// Exposes the view itself as the node that containers place in their layout.
        /// </summary>
        public AbstractNode Node
        {
            get
            {
                return this;
            }
        }

        #region IAlbumShinyChallengeIndicationView Members
        /// <summary>
        /// Visibility is controlled only through `Hidden`; the state machine's current state is
        /// left as it was.
        /// </summary>
        public void SetActive(bool active)
        {
            this.Hidden = !active;
        }


        /// <summary>
        /// Each state posts one event name to the card, for example `ShinyShow` posts
        /// "showShinyPlayNow" and `ShinyChallenge` posts "showShinyCard". Any value without a case,
        /// including future enum members, hides the card.
        /// </summary>
        public void SetState(ShinyChallengeIndicationViewState state)
        {
            switch (state)
            {
                case ShinyChallengeIndicationViewState.ShinyShow:
                    this.AlbumShinyCard_ShowShinyPlayNow();
                    break;
                case ShinyChallengeIndicationViewState.ShinyShowWithTransition:
                    this.AlbumShinyCard_ShowShinyCardTransition();
                    break;
                case ShinyChallengeIndicationViewState.ShinyChallenge:
                    this.AlbumShinyCard_ShowShinyCard();
                    break;
                case ShinyChallengeIndicationViewState.ShinyShowCountdown:
                    this.AlbumShinyCard_ShowShinyCooldown();
                    break;
                default:
                    this.AlbumShinyCard_HideShinyCard();
                    break;
            }
        }


        /// <summary>
        /// The text is written as given; the caller supplies the already formatted time.
        /// </summary>
        public void SetCountdown(string timeLeft)
        {
            this._coolDown.TextLineRenderer.Text = timeLeft;
        }


        #endregion


        /// <summary>
        /// These card helpers post their event names to `_albumShinyCard`, which `SetState` uses to
        /// switch visuals.
        /// </summary>
        public void AlbumShinyCard_HideShinyCard()
        {
            this._albumShinyCard.PostStateMachineEvent("hideShinyCard");
        }

        public void AlbumShinyCard_ShowShinyCard()
        {
            this._albumShinyCard.PostStateMachineEvent("showShinyCard");
        }

        public void AlbumShinyCard_ShowShinyPlayNow()
        {
            this._albumShinyCard.PostStateMachineEvent("showShinyPlayNow");
        }

        public void AlbumShinyCard_ShowShinyCardTransition()
        {
            this._albumShinyCard.PostStateMachineEvent("showShinyCardTransition");
        }

        public void AlbumShinyCard_ShowShinyCooldown()
        {
            this._albumShinyCard.PostStateMachineEvent("showShinyCooldown");
        }

        /// <summary>
        /// Per-button helpers post "noSoundHover", "yesSoundHover", "up" or "hidden" directly to
        /// the named button's state machine.
        /// </summary>
        public void Btn_shinyCard_NoSoundHover()
        {
            this._btn_shinyCard.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_shinyCard_YesSoundHover()
        {
            this._btn_shinyCard.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_shinyCard_Up()
        {
            this._btn_shinyCard.PostStateMachineEvent("up");
        }

        public void Btn_shinyCard_Hidden()
        {
            this._btn_shinyCard.PostStateMachineEvent("hidden");
        }


        public void Btn_shinyPlayNow_NoSoundHover()
        {
            this._btn_shinyPlayNow.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_shinyPlayNow_YesSoundHover()
        {
            this._btn_shinyPlayNow.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_shinyPlayNow_Up()
        {
            this._btn_shinyPlayNow.PostStateMachineEvent("up");
        }

        public void Btn_shinyPlayNow_Hidden()
        {
            this._btn_shinyPlayNow.PostStateMachineEvent("hidden");
        }

        public void Btn_shinyCoolDown_NoSoundHover()
        {
            this._btn_shinyCoolDown.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_shinyCoolDown_YesSoundHover()
        {
            this._btn_shinyCoolDown.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_shinyCoolDown_Up()
        {
            this._btn_shinyCoolDown.PostStateMachineEvent("up");
        }

        public void Btn_shinyCoolDown_Hidden()
        {
            this._btn_shinyCoolDown.PostStateMachineEvent("hidden");
        }



        /// <summary>
        /// The buttons are looked up under the card node, and the cooldown text under the cooldown
        /// button. Each lookup needs its parent found first. `base.InitializeComponents` runs only
        /// after all five fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._albumShinyCard = this._sceneObject.FindById<ControlNode>("albumShinyCard");

            this._btn_shinyCard = this._albumShinyCard.FindById<ButtonNode>("btn_shinyCard");
            this._btn_shinyPlayNow = this._albumShinyCard.FindById<ButtonNode>("btn_shinyPlayNow");
            this._btn_shinyCoolDown = this._albumShinyCard.FindById<ButtonNode>("btn_shinyCoolDown");
            this._coolDown = this._btn_shinyCoolDown.FindById<BitmapTextNode>("coolDown");

            base.InitializeComponents();
        }
    }
}
