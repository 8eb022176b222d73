/*
 * Scene-backed view for the Ace Machine indicator, which shows a spin count. It looks up its nodes
 * by id, including a container of text nodes whose ids start with plural_spin_. The constructor
 * builds the plural text resolver from that container and forwards button clicks to
 * IndicationClicked. SetSpins gets a pattern for the count from the resolver and formats the count
 * into the counter text. SetActive toggles Hidden directly, and disposing also detaches the view
 * from its parent node.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.View
{
    [SceneResource("SlotoCardsVer2/Album/Icons/sceneSCAlbumAceGame.object", ScreenConstructor.UIControlV3, SceneVersion.V1)]
    public class AlbumAceIndicationView : UIControlV3, IAlbumAceIndicationView
    {
        /// <summary>
        /// Holds the resolver returned by InitFromArt, not the injected instance itself.
        /// </summary>
        private readonly IPluralTextResolver _textResolver;

        /// <summary>
        /// Passed to the resolver together with the texts container, and its prefix matches the ids
        /// of the plural text nodes.
        /// </summary>
        private const string PluralSpinTemplate = "plural_spin_{0}";

        #region Public Events
        /// <summary>
        /// The empty delegate means clicks with no subscriber raise nothing and do not throw.
        /// </summary>
        public event System.Action IndicationClicked = () => { };
        #endregion

        #region Design

        public ControlNode _albumAceGame;
        public ButtonNode _aceGameBtn;
        public ContainerNode _spinCounterTxt_texts_loc;
        public ContainerNode _texts;
        public BitmapTextNode _spinCounterTxt;
        public BitmapTextNode _plural_spin_one;
        public BitmapTextNode _plural_spin_two;
        public BitmapTextNode _plural_spin_many;
        public BitmapTextNode _plural_spin_few;
        public BitmapTextNode _plural_spin_other;
        public BitmapTextNode _plural_spin_zero;

        protected override void InitializeComponents()
        {
            this._albumAceGame = this._sceneObject.FindById<ControlNode>("albumAceGame");
            this._aceGameBtn = this._albumAceGame.FindById<ButtonNode>("AceGameBtn");
            this._spinCounterTxt_texts_loc = this._albumAceGame.FindById<ContainerNode>("spinCounterTxt_texts_loc");
            // The text nodes are nested: the counter text and the texts container sit under
            // spinCounterTxt_texts_loc, and each plural node sits under texts.
            this._texts = this._spinCounterTxt_texts_loc.FindById<ContainerNode>("texts");
            this._spinCounterTxt = this._spinCounterTxt_texts_loc.FindById<BitmapTextNode>("spinCounterTxt");
            this._plural_spin_one = this._texts.FindById<BitmapTextNode>("plural_spin_one");
            this._plural_spin_two = this._texts.FindById<BitmapTextNode>("plural_spin_two");
            this._plural_spin_many = this._texts.FindById<BitmapTextNode>("plural_spin_many");
            this._plural_spin_few = this._texts.FindById<BitmapTextNode>("plural_spin_few");
            this._plural_spin_other = this._texts.FindById<BitmapTextNode>("plural_spin_other");
            this._plural_spin_zero = this._texts.FindById<BitmapTextNode>("plural_spin_zero");
            base.InitializeComponents();
        }

        /// <summary>
        /// Each plural property returns the visual text currently on its node.
        /// </summary>
        public string PluralSpinOneText => this._plural_spin_one.GetVisualText();
        public string PluralSpinTwoText => this._plural_spin_two.GetVisualText();
        public string PluralSpinManyText => this._plural_spin_many.GetVisualText();
        public string PluralSpinFewText => this._plural_spin_few.GetVisualText();
        public string PluralSpinOtherText => this._plural_spin_other.GetVisualText();
        public string PluralSpinZeroText => this._plural_spin_zero.GetVisualText();

        #endregion

        /// <summary>
        /// Uses _aceGameBtn and _texts, so the node lookups in InitializeComponents must already
        /// have run by the time this body executes.
        /// </summary>
        public AlbumAceIndicationView(ContainerNode rootNode, IHierarchicContentManager contentManager, IPluralTextResolver textResolver)
            : base(rootNode, contentManager)
        {
            // Every button click is forwarded straight to IndicationClicked.
            _aceGameBtn.Clicked += () => IndicationClicked.Invoke();
            _textResolver = textResolver.InitFromArt(_texts, PluralSpinTemplate);
        }

        #region Lifecycle Methods

        /// <summary>
        /// When disposing, the view first detaches itself from its parent node so it leaves the
        /// scene tree, then lets the base release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Unlike the challenge view, this one hides and shows itself directly through Hidden
        /// instead of posting state machine events.
        /// </summary>
        public void SetActive(bool active) => this.Hidden = !active;

        /// <summary>
        /// The resolver returns a pattern chosen for the count, and string.Format puts the count in
        /// place of {0}. For example, 5 is looked up, and the pattern returned for 5 then receives
        /// 5, so a pattern without {0} would show no number.
        /// </summary>
        public void SetSpins(int spinsCount) => this._spinCounterTxt.TextRenderer.Text = string.Format(_textResolver.Resolve(spinsCount), spinsCount);

        public void SetIndicationViewState(AceIndicationViewState viewState)
        {
        }
        #endregion

        #region State Machine Transitions

        #region albumAceGame
        /// <summary>
        /// The methods below only post named events to the control or button state machines, and
        /// each event name must exist in the scene to take effect.
        /// </summary>
        public void AlbumAceGame_ShowAceGame() => _albumAceGame.PostStateMachineEvent("showAceGame");
        public void AlbumAceGame_HideAceGame() => _albumAceGame.PostStateMachineEvent("hideAceGame");
        #endregion


        #region AceGameBtn
        public void AceGameBtn_NoSoundHover() => _aceGameBtn.PostStateMachineEvent("noSoundHover");
        public void AceGameBtn_YesSoundHover() => _aceGameBtn.PostStateMachineEvent("yesSoundHover");
        public void AceGameBtn_Up() => _aceGameBtn.PostStateMachineEvent("up");
        public void AceGameBtn_Disabled() => _aceGameBtn.PostStateMachineEvent("disabled");
        #endregion
        #endregion
    }
}
