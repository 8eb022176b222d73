/*
 * Binds a reel-based popup scene to code: it looks up scene nodes by id, exposes the text of their
 * template nodes, and turns calls from a presenter into named state-machine events posted to those
 * nodes. Data comes in through setters such as SetSpinsBalance and SetWinLineTextAndImage, which
 * write text and sprites into the spin-count and win areas. User input goes out through the
 * SpinButtonClicked, SpinButtonLongTap, InfoButtonClicked and CloseButtonClicked events. Reel
 * views are handed in through InitializeReels and placed under three holder nodes. The expected
 * order is construction, then OnInitialize, which wires the handlers and builds the animation
 * lookup tables that the Start methods read, and finally OnDeinitialize, which unwires them and
 * empties the reel holders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Sound;
using SF.Common.UI;
using SF.Common.View.Sprite;
using BRITEVEX.AceMachine.Common.View;
using BRITEVEX.AceMachine.Game.Model;
using BRITEVEX.AceMachine.Reel.View;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.AceMachine.Game.View
{
    /// <summary>
    /// The attribute ties the class to its scene object file. One instance serves as
    /// IAceMachineGameView, IAceMachineGameViewTexts and IAceMachineAnimationView at once, so a
    /// caller holding any of those interfaces works on the same scene.
    /// </summary>
    [SceneResource("AceMachine/MainScreen/sceneAceMachine.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    public class AceMachineGameView : PopupV3<bool>, IAceMachineGameView, IAceMachineGameViewTexts, IAceMachineAnimationView
    {
        /// <summary>
        /// Longest value, in characters, that still goes to the short win panel in
        /// SetWinLineTextAndImage.
        /// </summary>
        private const int ShortTextFieldMaxLength = 11;
        /// <summary>
        /// Each node is looked up under a specific parent rather than the whole scene. Because of
        /// this, ids that repeat, such as "texts" and "prizeIconPH", resolve to different nodes
        /// depending on the parent. Parents are looked up before their children, so moving a child
        /// lookup above its parent would call FindById on a field that is still null.
        /// base.InitializeComponents runs only after every field has been set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _aceMachine = _sceneObject.FindById<ControlNode>("aceMachine");
            _mainSceneContainer = _aceMachine.FindById<ControlNode>("mainSceneContainer");
            _actionEventsCon = _mainSceneContainer.FindById<ControlNode>("actionEventsCon");
            _soundCloud = _mainSceneContainer.FindById<ControlNode>("soundCloud");
            _mainThemeSound = _mainSceneContainer.FindById<ControlNode>("mainThemeSound");
            _pH_0 = _mainSceneContainer.FindById<ControlNode>("pH_0");
            _pH_1 = _mainSceneContainer.FindById<ControlNode>("pH_1");
            _pH_2 = _mainSceneContainer.FindById<ControlNode>("pH_2");
            _spinBtn = _mainSceneContainer.FindById<ButtonNode>("spinBtn");
            _closeBtn = _mainSceneContainer.FindById<ButtonNode>("closeBtn");
            _infoBtn = _mainSceneContainer.FindById<ButtonNode>("infoBtn");
            _winGlowL = _mainSceneContainer.FindById<ControlNode>("winGlowL");
            _winGlowR = _mainSceneContainer.FindById<ControlNode>("winGlowR");
            _lightMightAnim = _mainSceneContainer.FindById<ControlNode>("lightMightAnim");
            _winPanel = _mainSceneContainer.FindById<ControlNode>("winPanel");
            _winShortStatus = _mainSceneContainer.FindById<ControlNode>("winShortStatus");
            _winLongStatus = _mainSceneContainer.FindById<ControlNode>("winLongStatus");
            _spinLeftCon = _mainSceneContainer.FindById<ControlNode>("spinLeftCon");
            _glimmerActionL = _mainSceneContainer.FindById<ControlNode>("glimmerActionL");
            _glimmerActionR = _mainSceneContainer.FindById<ControlNode>("glimmerActionR");
            _aceLogoL = _mainSceneContainer.FindById<ControlNode>("aceLogoL");
            _aceLogoR = _mainSceneContainer.FindById<ControlNode>("aceLogoR");
            _starsCon = _mainSceneContainer.FindById<ControlNode>("starsCon");
            _confettiL = _mainSceneContainer.FindById<ControlNode>("confettiL");
            _confettiR = _mainSceneContainer.FindById<ControlNode>("confettiR");
            _coinParticles = _mainSceneContainer.FindById<ControlNode>("coinParticles");
            _coinParticlesAutoSpeed = _mainSceneContainer.FindById<ControlNode>("coinParticlesAutoSpeed");
            _topline = _winPanel.FindById<ContainerNode>("topline");
            _winShortTxtMsg = _winShortStatus.FindById<LinearLayoutGroupNode>("winShortTxtMsg");
            _winLongTxtMsg = _winLongStatus.FindById<LinearLayoutGroupNode>("winLongTxtMsg");
            // _texts is the "texts" child of the spin-count container. The six plural template
            // nodes below are found inside it, and the constructor passes it to the plural
            // resolver.
            _texts = _spinLeftCon.FindById<ControlNode>("texts");
            _numSpinsLeft = _spinLeftCon.FindById<BitmapTextNode>("numSpinsLeft");
            _prizeValueConShort = _winShortTxtMsg.FindById<LinearLayoutGroupNode>("prizeValueConShort");
            // A second node with the id "texts", this one inside the long win message. It holds
            // the skuIdLong template nodes, while _prizeValueConShorttexts holds the short skuId
            // ones.
            _winLongTxtMsgtexts = _winLongTxtMsg.FindById<ContainerNode>("texts");
            _prizeValueConLong = _winLongTxtMsg.FindById<TextLayoutElementNode>("prizeValueConLong");
            _numSpinsLeft_plural_spin_zero = _texts.FindById<BitmapTextNode>("numSpinsLeft_plural_spin_zero");
            _numSpinsLeft_plural_spin_one = _texts.FindById<BitmapTextNode>("numSpinsLeft_plural_spin_one");
            _numSpinsLeft_plural_spin_two = _texts.FindById<BitmapTextNode>("numSpinsLeft_plural_spin_two");
            _numSpinsLeft_plural_spin_few = _texts.FindById<BitmapTextNode>("numSpinsLeft_plural_spin_few");
            _numSpinsLeft_plural_spin_many = _texts.FindById<BitmapTextNode>("numSpinsLeft_plural_spin_many");
            _numSpinsLeft_plural_spin_other = _texts.FindById<BitmapTextNode>("numSpinsLeft_plural_spin_other");
            // Both win messages have a "prizeIconPH" child. Each is resolved under its own message
            // node, and each later receives its own sprite node in OnInitialize.
            _winShortTxtMsgprizeIconPH = _winShortTxtMsg.FindById<ContainerNode>("prizeIconPH");
            _winLongTxtMsgprizeIconPH = _winLongTxtMsg.FindById<ContainerNode>("prizeIconPH");
            _prizeValueConShorttexts = _prizeValueConShort.FindById<ContainerNode>("texts");
            _numPrizeValueShort = _prizeValueConShort.FindById<BitmapTextNode>("numPrizeValueShort");
            _skuIdLong_Unknown_singularForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_Unknown_singularForm");
            _skuIdLong_Unknown_pluralForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_Unknown_pluralForm");
            _skuIdLong_SlotoCards_singularForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_SlotoCards_singularForm");
            _skuIdLong_SlotoCards_pluralForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_SlotoCards_pluralForm");
            _skuIdLong_MiniGame_singularForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_MiniGame_singularForm");
            _skuIdLong_MiniGame_pluralForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_MiniGame_pluralForm");
            _skuIdLong_ExtraPicks_singularForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_ExtraPicks_singularForm");
            _skuIdLong_ExtraPicks_pluralForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_ExtraPicks_pluralForm");
            _skuIdLong_Hints_singularForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_Hints_singularForm");
            _skuIdLong_Hints_pluralForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_Hints_pluralForm");
            _skuIdLong_SnakesDiceRoll_singularForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_SnakesDiceRoll_singularForm");
            _skuIdLong_SnakesDiceRoll_pluralForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_SnakesDiceRoll_pluralForm");
            _skuIdLong_DoorsExtraTickets_singularForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_DoorsExtraTickets_singularForm");
            _skuIdLong_DoorsExtraTickets_pluralForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_DoorsExtraTickets_pluralForm");
            _skuIdLong_SilverLionMiniGame_singularForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_SilverLionMiniGame_singularForm");
            _skuIdLong_SilverLionMiniGame_pluralForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_SilverLionMiniGame_pluralForm");
            _skuIdLong_goldCard_singularForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_goldCard_singularForm");
            _skuIdLong_goldCard_pluralForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_goldCard_pluralForm");
            _skuIdLong_wolfText_singularForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_wolfText_singularForm");
            _skuIdLong_wolfText_pluralForm = _winLongTxtMsgtexts.FindById<BitmapTextNode>("skuIdLong_wolfText_pluralForm");
            _numPrizeValueLong = _prizeValueConLong.FindById<BitmapTextNode>("numPrizeValueLong");
            _skuId_Unknown_singularForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_Unknown_singularForm");
            _skuId_Unknown_pluralForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_Unknown_pluralForm");
            _skuId_SlotoCards_singularForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_SlotoCards_singularForm");
            _skuId_SlotoCards_pluralForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_SlotoCards_pluralForm");
            _skuId_MiniGame_singularForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_MiniGame_singularForm");
            _skuId_MiniGame_pluralForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_MiniGame_pluralForm");
            _skuId_ExtraPicks_singularForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_ExtraPicks_singularForm");
            _skuId_ExtraPicks_pluralForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_ExtraPicks_pluralForm");
            _skuId_Hints_singularForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_Hints_singularForm");
            _skuId_Hints_pluralForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_Hints_pluralForm");
            _skuId_SnakesDiceRoll_singularForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_SnakesDiceRoll_singularForm");
            _skuId_SnakesDiceRoll_pluralForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_SnakesDiceRoll_pluralForm");
            _skuId_DoorsExtraTickets_singularForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_DoorsExtraTickets_singularForm");
            _skuId_DoorsExtraTickets_pluralForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_DoorsExtraTickets_pluralForm");
            _skuId_SilverLionMiniGame_singularForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_SilverLionMiniGame_singularForm");
            _skuId_SilverLionMiniGame_pluralForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_SilverLionMiniGame_pluralForm");
            _skuId_goldCard_singularForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_goldCard_singularForm");
            _skuId_goldCard_pluralForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_goldCard_pluralForm");
            _skuId_wolfText_singularForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_wolfText_singularForm");
            _skuId_wolfText_pluralForm = _prizeValueConShorttexts.FindById<BitmapTextNode>("skuId_wolfText_pluralForm");
            base.InitializeComponents();
        }

        /// <summary>
        /// Each getter reads the text a template node currently shows through
        /// TextHelpers.GetVisualText at call time, with no caching, so a later change to the node's
        /// text shows up on the next read. This group reads nodes from the short win message, with
        /// one singular and one plural form per kind.
        /// </summary>
        public string SkuIdUnknownSingularFormText { get { return TextHelpers.GetVisualText(_skuId_Unknown_singularForm); } }
        public string SkuIdUnknownPluralFormText { get { return TextHelpers.GetVisualText(_skuId_Unknown_pluralForm); } }
        public string SkuIdSlotoCardsSingularFormText { get { return TextHelpers.GetVisualText(_skuId_SlotoCards_singularForm); } }
        public string SkuIdSlotoCardsPluralFormText { get { return TextHelpers.GetVisualText(_skuId_SlotoCards_pluralForm); } }
        public string SkuIdMiniGameSingularFormText { get { return TextHelpers.GetVisualText(_skuId_MiniGame_singularForm); } }
        public string SkuIdMiniGamePluralFormText { get { return TextHelpers.GetVisualText(_skuId_MiniGame_pluralForm); } }
        public string SkuIdExtraPicksSingularFormText { get { return TextHelpers.GetVisualText(_skuId_ExtraPicks_singularForm); } }
        public string SkuIdExtraPicksPluralFormText { get { return TextHelpers.GetVisualText(_skuId_ExtraPicks_pluralForm); } }
        public string SkuIdHintsSingularFormText { get { return TextHelpers.GetVisualText(_skuId_Hints_singularForm); } }
        public string SkuIdHintsPluralFormText { get { return TextHelpers.GetVisualText(_skuId_Hints_pluralForm); } }
        public string SkuIdSnakesDiceRollSingularFormText { get { return TextHelpers.GetVisualText(_skuId_SnakesDiceRoll_singularForm); } }
        public string SkuIdSnakesDiceRollPluralFormText { get { return TextHelpers.GetVisualText(_skuId_SnakesDiceRoll_pluralForm); } }
        public string SkuIdDoorsExtraTicketsSingularFormText { get { return TextHelpers.GetVisualText(_skuId_DoorsExtraTickets_singularForm); } }
        public string SkuIdDoorsExtraTicketsPluralFormText { get { return TextHelpers.GetVisualText(_skuId_DoorsExtraTickets_pluralForm); } }
        public string SkuIdSilverLionMiniGameSingularFormText { get { return TextHelpers.GetVisualText(_skuId_SilverLionMiniGame_singularForm); } }
        public string SkuIdSilverLionMiniGamePluralFormText { get { return TextHelpers.GetVisualText(_skuId_SilverLionMiniGame_pluralForm); } }
        public string SkuIdGoldCardSingularFormText { get { return TextHelpers.GetVisualText(_skuId_goldCard_singularForm); } }
        public string SkuIdGoldCardPluralFormText { get { return TextHelpers.GetVisualText(_skuId_goldCard_pluralForm); } }
        public string SkuIdWolfTextSingularFormText { get { return TextHelpers.GetVisualText(_skuId_wolfText_singularForm); } }
        public string SkuIdWolfTextPluralFormText { get { return TextHelpers.GetVisualText(_skuId_wolfText_pluralForm); } }
        /// <summary>
        /// Long-panel counterparts of the getters above. They read the nodes found under
        /// _winLongTxtMsgtexts, with the same kinds in the same order.
        /// </summary>
        public string SkuIdLongUnknownSingularFormText { get { return TextHelpers.GetVisualText(_skuIdLong_Unknown_singularForm); } }
        public string SkuIdLongUnknownPluralFormText { get { return TextHelpers.GetVisualText(_skuIdLong_Unknown_pluralForm); } }
        public string SkuIdLongSlotoCardsSingularFormText { get { return TextHelpers.GetVisualText(_skuIdLong_SlotoCards_singularForm); } }
        public string SkuIdLongSlotoCardsPluralFormText { get { return TextHelpers.GetVisualText(_skuIdLong_SlotoCards_pluralForm); } }
        public string SkuIdLongMiniGameSingularFormText { get { return TextHelpers.GetVisualText(_skuIdLong_MiniGame_singularForm); } }
        public string SkuIdLongMiniGamePluralFormText { get { return TextHelpers.GetVisualText(_skuIdLong_MiniGame_pluralForm); } }
        public string SkuIdLongExtraPicksSingularFormText { get { return TextHelpers.GetVisualText(_skuIdLong_ExtraPicks_singularForm); } }
        public string SkuIdLongExtraPicksPluralFormText { get { return TextHelpers.GetVisualText(_skuIdLong_ExtraPicks_pluralForm); } }
        public string SkuIdLongHintsSingularFormText { get { return TextHelpers.GetVisualText(_skuIdLong_Hints_singularForm); } }
        public string SkuIdLongHintsPluralFormText { get { return TextHelpers.GetVisualText(_skuIdLong_Hints_pluralForm); } }
        public string SkuIdLongSnakesDiceRollSingularFormText { get { return TextHelpers.GetVisualText(_skuIdLong_SnakesDiceRoll_singularForm); } }
        public string SkuIdLongSnakesDiceRollPluralFormText { get { return TextHelpers.GetVisualText(_skuIdLong_SnakesDiceRoll_pluralForm); } }
        public string SkuIdLongDoorsExtraTicketsSingularFormText { get { return TextHelpers.GetVisualText(_skuIdLong_DoorsExtraTickets_singularForm); } }
        public string SkuIdLongDoorsExtraTicketsPluralFormText { get { return TextHelpers.GetVisualText(_skuIdLong_DoorsExtraTickets_pluralForm); } }
        public string SkuIdLongSilverLionMiniGameSingularFormText { get { return TextHelpers.GetVisualText(_skuIdLong_SilverLionMiniGame_singularForm); } }
        public string SkuIdLongSilverLionMiniGamePluralFormText { get { return TextHelpers.GetVisualText(_skuIdLong_SilverLionMiniGame_pluralForm); } }
        public string SkuIdLongGoldCardSingularFormText { get { return TextHelpers.GetVisualText(_skuIdLong_goldCard_singularForm); } }
        public string SkuIdLongGoldCardPluralFormText { get { return TextHelpers.GetVisualText(_skuIdLong_goldCard_pluralForm); } }
        public string SkuIdLongWolfTextSingularFormText { get { return TextHelpers.GetVisualText(_skuIdLong_wolfText_singularForm); } }
        public string SkuIdLongWolfTextPluralFormText { get { return TextHelpers.GetVisualText(_skuIdLong_wolfText_pluralForm); } }
        /// <summary>
        /// Texts of the six plural spin-count nodes, one each for zero, one, two, few, many and
        /// other. These are the same nodes whose ids PluralSpinTemplate produces.
        /// </summary>
        public string NumSpinsLeftPluralSpinZeroText { get { return TextHelpers.GetVisualText(_numSpinsLeft_plural_spin_zero); } }
        public string NumSpinsLeftPluralSpinOneText { get { return TextHelpers.GetVisualText(_numSpinsLeft_plural_spin_one); } }
        public string NumSpinsLeftPluralSpinTwoText { get { return TextHelpers.GetVisualText(_numSpinsLeft_plural_spin_two); } }
        public string NumSpinsLeftPluralSpinFewText { get { return TextHelpers.GetVisualText(_numSpinsLeft_plural_spin_few); } }
        public string NumSpinsLeftPluralSpinManyText { get { return TextHelpers.GetVisualText(_numSpinsLeft_plural_spin_many); } }
        public string NumSpinsLeftPluralSpinOtherText { get { return TextHelpers.GetVisualText(_numSpinsLeft_plural_spin_other); } }

        #region Scene Nodes
        /// <summary>
        /// Every field in this region is assigned only in InitializeComponents and stays null until
        /// that method runs.
        /// </summary>
        public ControlNode _aceMachine;
        public ControlNode _mainSceneContainer;
        public ControlNode _actionEventsCon;
        public ControlNode _soundCloud;
        public ControlNode _mainThemeSound;
        /// <summary>
        ///  Placeholder for reel A, B or C
        /// </summary>
        public ControlNode _pH_0;
        /// <summary>
        ///  Placeholder for reel A, B or C
        /// </summary>
        public ControlNode _pH_1;
        /// <summary>
        ///  Placeholder for reel A, B or C
        /// </summary>
        public ControlNode _pH_2;
        /// <summary>
        ///  What the user clicks to spin the reels
        /// </summary>
        public ButtonNode _spinBtn;
        /// <summary>
        ///  closes the game
        /// </summary>
        public ButtonNode _closeBtn;
        /// <summary>
        ///  opens the info page
        /// </summary>
        public ButtonNode _infoBtn;
        public ControlNode _winGlowL;
        public ControlNode _winGlowR;
        public ControlNode _lightMightAnim;
        public ControlNode _winPanel;
        public ControlNode _winShortStatus;
        public ControlNode _winLongStatus;
        public ControlNode _spinLeftCon;
        public ControlNode _glimmerActionL;
        public ControlNode _glimmerActionR;
        public ControlNode _aceLogoL;
        public ControlNode _aceLogoR;
        public ControlNode _starsCon;
        public ControlNode _confettiL;
        public ControlNode _confettiR;
        public ControlNode _coinParticles;
        public ControlNode _coinParticlesAutoSpeed;
        public ContainerNode _topline;
        public LinearLayoutGroupNode _winShortTxtMsg;
        public LinearLayoutGroupNode _winLongTxtMsg;
        public ControlNode _texts;
        /// <summary>
        /// SetSpinsBalance writes the formatted spin count into this node.
        /// </summary>
        public BitmapTextNode _numSpinsLeft;
        public LinearLayoutGroupNode _prizeValueConShort;
        public ContainerNode _winLongTxtMsgtexts;
        public TextLayoutElementNode _prizeValueConLong;
        public BitmapTextNode _numSpinsLeft_plural_spin_zero;
        public BitmapTextNode _numSpinsLeft_plural_spin_one;
        public BitmapTextNode _numSpinsLeft_plural_spin_two;
        public BitmapTextNode _numSpinsLeft_plural_spin_few;
        public BitmapTextNode _numSpinsLeft_plural_spin_many;
        public BitmapTextNode _numSpinsLeft_plural_spin_other;
        public ContainerNode _winShortTxtMsgprizeIconPH;
        public ContainerNode _winLongTxtMsgprizeIconPH;
        public ContainerNode _prizeValueConShorttexts;
        /// <summary>
        /// _numPrizeValueShort and _numPrizeValueLong hold the win value for the short and long
        /// panels. SetWinLineTextAndImage fills exactly one of them, and ResetWinLineState empties
        /// both.
        /// </summary>
        public BitmapTextNode _numPrizeValueShort;
        /// <summary>
        /// Template nodes of the long win message, in singular and plural pairs per kind.
        /// </summary>
        public BitmapTextNode _skuIdLong_Unknown_singularForm;
        public BitmapTextNode _skuIdLong_Unknown_pluralForm;
        public BitmapTextNode _skuIdLong_SlotoCards_singularForm;
        public BitmapTextNode _skuIdLong_SlotoCards_pluralForm;
        public BitmapTextNode _skuIdLong_MiniGame_singularForm;
        public BitmapTextNode _skuIdLong_MiniGame_pluralForm;
        public BitmapTextNode _skuIdLong_ExtraPicks_singularForm;
        public BitmapTextNode _skuIdLong_ExtraPicks_pluralForm;
        public BitmapTextNode _skuIdLong_Hints_singularForm;
        public BitmapTextNode _skuIdLong_Hints_pluralForm;
        public BitmapTextNode _skuIdLong_SnakesDiceRoll_singularForm;
        public BitmapTextNode _skuIdLong_SnakesDiceRoll_pluralForm;
        public BitmapTextNode _skuIdLong_DoorsExtraTickets_singularForm;
        public BitmapTextNode _skuIdLong_DoorsExtraTickets_pluralForm;
        public BitmapTextNode _skuIdLong_SilverLionMiniGame_singularForm;
        public BitmapTextNode _skuIdLong_SilverLionMiniGame_pluralForm;
        public BitmapTextNode _skuIdLong_goldCard_singularForm;
        public BitmapTextNode _skuIdLong_goldCard_pluralForm;
        public BitmapTextNode _skuIdLong_wolfText_singularForm;
        public BitmapTextNode _skuIdLong_wolfText_pluralForm;
        public BitmapTextNode _numPrizeValueLong;
        /// <summary>
        /// Template nodes of the short win message, in the same kinds and order as the long ones
        /// above.
        /// </summary>
        public BitmapTextNode _skuId_Unknown_singularForm;
        public BitmapTextNode _skuId_Unknown_pluralForm;
        public BitmapTextNode _skuId_SlotoCards_singularForm;
        public BitmapTextNode _skuId_SlotoCards_pluralForm;
        public BitmapTextNode _skuId_MiniGame_singularForm;
        public BitmapTextNode _skuId_MiniGame_pluralForm;
        public BitmapTextNode _skuId_ExtraPicks_singularForm;
        public BitmapTextNode _skuId_ExtraPicks_pluralForm;
        public BitmapTextNode _skuId_Hints_singularForm;
        public BitmapTextNode _skuId_Hints_pluralForm;
        public BitmapTextNode _skuId_SnakesDiceRoll_singularForm;
        public BitmapTextNode _skuId_SnakesDiceRoll_pluralForm;
        public BitmapTextNode _skuId_DoorsExtraTickets_singularForm;
        public BitmapTextNode _skuId_DoorsExtraTickets_pluralForm;
        public BitmapTextNode _skuId_SilverLionMiniGame_singularForm;
        public BitmapTextNode _skuId_SilverLionMiniGame_pluralForm;
        public BitmapTextNode _skuId_goldCard_singularForm;
        public BitmapTextNode _skuId_goldCard_pluralForm;
        public BitmapTextNode _skuId_wolfText_singularForm;
        public BitmapTextNode _skuId_wolfText_pluralForm;
        #endregion

        /// <summary>
        /// The reel holder array and the plural resolver both read scene fields that only
        /// InitializeComponents assigns. Construction therefore depends on those fields already
        /// being filled when this body runs. If they were not, _reelHolders would hold nulls and
        /// InitFromArt would receive a null container.
        /// </summary>
        public AceMachineGameView(ContainerNode node,
                                  IHierarchicContentManager contentManager,
                                  IPluralTextResolver textResolver)
            : base(node, contentManager)
        {
            // Both sprite nodes are created once here. They are attached to the prize icon
            // placeholders only in OnInitialize, detached in OnDeinitialize, and reused for every
            // win in between.
            _winItemImageShort = new SpriteFrameSheetReferenceNode(_sceneObject.Game);
            _winItemImageLong = new SpriteFrameSheetReferenceNode(_sceneObject.Game);
            // The order of the holders sets the order of the reels: InitializeReels puts
            // reelViews[0] under _pH_0, reelViews[1] under _pH_1 and reelViews[2] under _pH_2.
            _reelHolders = new ContainerNode[] { _pH_0, _pH_1, _pH_2 };
            // The player exists from construction. Its underlying sound is attached only later, in
            // InitializeSpinSoundPlayer, and only if the main theme node has a suitable first
            // child.
            SpinSoundPlayer = new SoundPlayer(FramePulse);
            // InitFromArt receives the container of plural template nodes and the id pattern.
            // SetSpinsBalance queries the resolver it returns.
            _textResolver = textResolver.InitFromArt(_texts, PluralSpinTemplate);
        }

        /// <summary>
        /// Exposed to callers for spin sounds. OnDeinitialize deinitializes it together with the
        /// rest of the view.
        /// </summary>
        public ISoundPlayer SpinSoundPlayer { get; }

        private readonly SpriteFrameSheetReferenceNode _winItemImageShort;
        private readonly SpriteFrameSheetReferenceNode _winItemImageLong;
        private readonly IPluralTextResolver _textResolver;

        /// <summary>
        /// Builds a new list on every read, typed as the interface, so callers cannot replace
        /// entries in the stored array. Before InitializeReels has run, _reelViews is null and
        /// Select throws ArgumentNullException.
        /// </summary>
        public IReadOnlyList<IAceMachineReelView> ReelViews { get { return _reelViews.Select<AceMachineReelView, IAceMachineReelView>(x => x).ToList(); } }

        /// <summary>
        /// The resolver chooses a text for the count, and string.Format puts the count into any {0}
        /// placeholder in that text. For value 5, the chosen text with 5 in place of {0} becomes
        /// the label. If the chosen text uses a placeholder index above 0, Format throws
        /// FormatException, because only one argument is passed.
        /// </summary>
        public void SetSpinsBalance(int value)
        {
            _numSpinsLeft.TextRenderer.Text = string.Format(_textResolver.Resolve(value), value);
        }

        /// <summary>
        /// Clears both panels first, so the previous win never stays visible next to the new one.
        /// The frame sheet goes to the same panel as the text, and the shared win panel plays last
        /// in both branches. A null value throws NullReferenceException at the length check.
        /// </summary>
        public void SetWinLineTextAndImage(string value, Monosyne.Sprite.SpriteFrameSheet frameSheet)
        {
            ResetWinLineState();

            // Routing example: "12345678901" has 11 characters and goes to the short panel, while
            // "123456789012" has 12 and goes to the long one.
            if (value.Length > ShortTextFieldMaxLength)
            {
                _winItemImageLong.SetSpriteFrameSheet(frameSheet);
                _numPrizeValueLong.TextRenderer.Text = value;
                WinLongStatus_Play();
            }
            else
            {
                _winItemImageShort.SetSpriteFrameSheet(frameSheet);
                _numPrizeValueShort.TextRenderer.Text = value;
                WinShortStatus_Play();
            }
            WinPanel_Play();
        }

        /// <summary>
        /// Returns the win area to empty. The panel goes to off, both status nodes go to default,
        /// both sprite nodes lose their frame sheet and both value texts become empty. Repeated
        /// calls post the same events and clear the same fields each time.
        /// </summary>
        public void ResetWinLineState()
        {
            WinPanel_Off();
            WinLongStatus_Default();
            WinShortStatus_Default();
            _winItemImageLong.SetSpriteFrameSheet(null);
            _winItemImageShort.SetSpriteFrameSheet(null);
            _numPrizeValueShort.TextRenderer.Text = string.Empty;
            _numPrizeValueLong.TextRenderer.Text = string.Empty;
        }

        /// <summary>
        /// Stores a copy of the array in _reelViews and requires exactly one view per holder, three
        /// here, throwing ArgumentOutOfRangeException otherwise. When the counts match, each view
        /// becomes a child of the holder at the same index.
        /// </summary>
        public void InitializeReels(AceMachineReelView[] reelViews)
        {
            _reelViews = reelViews.ToArray();
            if (reelViews.Length != _reelHolders.Length)
            {
                throw new ArgumentOutOfRangeException("reelViews", "reelViews count should equal _reelHolders count");
            }

            for (var i = 0; i < reelViews.Length; i++)
            {
                var reelView = reelViews[i];
                _reelHolders[i].AddChild(reelView);
            }
        }

        /// <summary>
        /// Each state sets the button's Disabled flag and posts the matching visual event.
        /// ReadyForSpin and Stop leave the button enabled with the "up" or "stop" look, while
        /// Disable turns it off with the "disable" look. Any other enum value changes nothing.
        /// </summary>
        public void SetSpinButtonState(AceMachineSpinButtonState spinButtonState)
        {
            switch (spinButtonState)
            {
                case AceMachineSpinButtonState.ReadyForSpin:
                    _spinBtn.Disabled = false;
                    SpinBtn_Up();
                    break;
                case AceMachineSpinButtonState.Stop:
                    _spinBtn.Disabled = false;
                    SpinBtn_Stop();
                    break;
                case AceMachineSpinButtonState.Disable:
                    _spinBtn.Disabled = true;
                    SpinBtn_Disable();
                    break;
            }
        }

        /// <summary>
        /// Each event starts with an empty handler. Raising it with no subscribers therefore does
        /// nothing, and the private handlers can invoke it without a null check.
        /// </summary>
        public event Action SpinButtonClicked = () => { };
        public event Action SpinButtonLongTap = () => { };
        public event Action InfoButtonClicked = () => { };
        public event Action CloseButtonClicked = () => { };

        /// <summary>
        /// The animation dictionaries exist only after InitializeMachineAnimations has run here.
        /// StartMachineAnimation and the coin methods throw NullReferenceException if they are
        /// called earlier. Each handler attached here is removed again in OnDeinitialize.
        /// </summary>
        protected override void OnInitialize()
        {
            _spinBtn.Clicked += SpinBtnOnClicked;
            _spinBtn.TouchEvent += SpinBtnTouchEvent;
            _infoBtn.Clicked += InfoBtnOnClicked;
            _closeBtn.Clicked += CloseBtnOnClicked;
            // Subscribes to the platform keyboard so that Escape can close the view. The matching
            // unsubscribe is in OnDeinitialize.
            Game.Platform.Keyboard.KeyDown += KeyboardOnKeyDown;
            _winShortTxtMsgprizeIconPH.AddChild(_winItemImageShort);
            _winLongTxtMsgprizeIconPH.AddChild(_winItemImageLong);
            InitializeMachineAnimations();
            InitializeSpinSoundPlayer();
        }

        /// <summary>
        /// Undoes the wiring from OnInitialize. It also deinitializes the spin sound player,
        /// detaches every child of each reel holder, and drops the holder array and the machine
        /// animation table.
        /// </summary>
        protected override void OnDeinitialize()
        {
            _spinBtn.Clicked -= SpinBtnOnClicked;
            _spinBtn.TouchEvent -= SpinBtnTouchEvent;
            _infoBtn.Clicked -= InfoBtnOnClicked;
            _closeBtn.Clicked -= CloseBtnOnClicked;
            Game.Platform.Keyboard.KeyDown -= KeyboardOnKeyDown;
            _winShortTxtMsgprizeIconPH.RemoveChild(_winItemImageShort, ComponentRemoveMode.RemoveFromHierarchy);
            _winLongTxtMsgprizeIconPH.RemoveChild(_winItemImageLong, ComponentRemoveMode.RemoveFromHierarchy);
            SpinSoundPlayer.Deinitialize();
            foreach (var holder in _reelHolders)
            {
                // Walks from the last child down, so removing a child never shifts one that has
                // not been visited yet.
                var lenght = holder.Children.Count;
                for (var i = lenght - 1; i >= 0; i--)
                {
                    holder.RemoveChild(holder.Children[i]);
                }
            }

            _reelHolders = null;
            DeInitializeMachineAnimations();
        }

        /// <summary>
        /// The platform back button closes the view through the same event as the close button and
        /// the Escape key.
        /// </summary>
        protected override void OnBackButton()
        {
            CloseButtonClicked();
        }

        /// <summary>
        /// Only the first child of the main theme node is considered, and only if it is a
        /// SoundPlayerNode. With no children or a different node type, the method returns and
        /// SpinSoundPlayer stays without an attached player.
        /// </summary>
        private void InitializeSpinSoundPlayer()
        {
            if (!_mainThemeSound.Children.Any())
            {
                return;
            }

            var soundPlayer = _mainThemeSound.Children.First() as SoundPlayerNode;
            if (soundPlayer == null)
            {
                return;
            }

            SpinSoundPlayer.InitializePlayer(soundPlayer.Player);
        }

        /// <summary>
        /// A click is ignored while _isLongTap is set. A long tap therefore raises only
        /// SpinButtonLongTap, provided the click arrives before a later touch or up event clears
        /// the flag.
        /// </summary>
        private void SpinBtnOnClicked()
        {
            if (_isLongTap) return;
            SpinButtonClicked();
        }

        /// <summary>
        /// A LongTouchEvent sets this flag, and a later TouchEvent or UpEvent clears it. Other
        /// touch event types leave it unchanged.
        /// </summary>
        private bool _isLongTap;
        private void SpinBtnTouchEvent(WidgetNode node, AbstractTouchEvent touch)
        {
            if (touch is LongTouchEvent)
            {
                _isLongTap = true;
                SpinButtonLongTap();
            }
            else if (touch is TouchEvent || touch is UpEvent)
            {
                _isLongTap = false;
            }
        }

        private void InfoBtnOnClicked()
        {
            InfoButtonClicked();
        }

        private void CloseBtnOnClicked()
        {
            CloseButtonClicked();
        }

        /// <summary>
        /// Pressing Escape raises CloseButtonClicked, the same as the close and back buttons.
        /// </summary>
        private void KeyboardOnKeyDown(KeyEvent keyEvent)
        {
            if (keyEvent.KeyCode == Keys.Escape)
            {
                CloseButtonClicked();
            }
        }

        /// <summary>
        /// Id pattern for the plural spin nodes. Filling {0} with "zero", "one", "two", "few",
        /// "many" or "other" gives the ids looked up under _texts in InitializeComponents, for
        /// example "numSpinsLeft_plural_spin_few".
        /// </summary>
        private const string PluralSpinTemplate = "numSpinsLeft_plural_spin_{0}";
        /// <summary>
        /// InitializeReels fills this array and ReelViews reads it.
        /// </summary>
        private AceMachineReelView[] _reelViews;
        /// <summary>
        /// The three holders in reel order. The constructor builds the array and OnDeinitialize
        /// sets it to null.
        /// </summary>
        private ContainerNode[] _reelHolders;

        #region State Machine Events
        /// <summary>
        /// Each method in this region posts one fixed event name to one scene node's state machine.
        /// The scene receives the string exactly as written here, including its case, so renaming
        /// an event in the scene requires the same change here.
        /// </summary>
        public void ActionEventsCon_EventModeDefault() { _actionEventsCon.PostStateMachineEvent("EventModeDefault"); }
        public void ActionEventsCon_EventModeSpin() { _actionEventsCon.PostStateMachineEvent("EventModeSpin"); }
        public void ActionEventsCon_EventModeWinSmall() { _actionEventsCon.PostStateMachineEvent("eventModeWinSmall"); }
        public void ActionEventsCon_EventModeWinMedium() { _actionEventsCon.PostStateMachineEvent("eventModeWinMedium"); }
        public void ActionEventsCon_EventModeWinBig() { _actionEventsCon.PostStateMachineEvent("eventModeWinBig"); }
        public void ActionEventsCon_EventModeWinHuge() { _actionEventsCon.PostStateMachineEvent("eventModeWinHuge"); }
        /// <summary>
        ///  use to turn the action events off
        /// </summary>
        public void ActionEventsCon_Off() { _actionEventsCon.PostStateMachineEvent("off"); }
        /// <summary>
        /// Win sound events for the sound node, one per win size. StopWinSound posts noSound after
        /// it has stopped the node's players.
        /// </summary>
        public void SoundCloud_NoSound() { _soundCloud.PostStateMachineEvent("noSound"); }
        public void SoundCloud_WinSmallSound() { _soundCloud.PostStateMachineEvent("winSmallSound"); }
        public void SoundCloud_WinMediumSound() { _soundCloud.PostStateMachineEvent("winMediumSound"); }
        public void SoundCloud_WinBigSound() { _soundCloud.PostStateMachineEvent("winBigSound"); }
        public void SoundCloud_WinHugeSound() { _soundCloud.PostStateMachineEvent("winHugeSound"); }
        /// <summary>
        /// Events for the main theme node, whose first child also supplies the player for
        /// SpinSoundPlayer.
        /// </summary>
        public void MainThemeSound_NoSound() { _mainThemeSound.PostStateMachineEvent("noSound"); }
        public void MainThemeSound_MainThem() { _mainThemeSound.PostStateMachineEvent("mainThem"); }
        /// <summary>
        /// Events posted directly to the button nodes. SetSpinButtonState posts up, stop and
        /// disable to the spin button, together with changing its Disabled flag.
        /// </summary>
        public void SpinBtn_NoSoundHover() { _spinBtn.PostStateMachineEvent("noSoundHover"); }
        public void SpinBtn_YesSoundHover() { _spinBtn.PostStateMachineEvent("yesSoundHover"); }
        public void SpinBtn_SpinDownSound() { _spinBtn.PostStateMachineEvent("spinDownSound"); }
        public void SpinBtn_StopSound() { _spinBtn.PostStateMachineEvent("stopSound"); }
        public void SpinBtn_Up() { _spinBtn.PostStateMachineEvent("up"); }
        public void SpinBtn_Stop() { _spinBtn.PostStateMachineEvent("stop"); }
        public void SpinBtn_Disable() { _spinBtn.PostStateMachineEvent("disable"); }
        public void CloseBtn_NoSoundHover() { _closeBtn.PostStateMachineEvent("noSoundHover"); }
        public void CloseBtn_YesSoundHover() { _closeBtn.PostStateMachineEvent("yesSoundHover"); }
        public void CloseBtn_Up() { _closeBtn.PostStateMachineEvent("up"); }
        public void InfoBtn_NoSoundHover() { _infoBtn.PostStateMachineEvent("noSoundHover"); }
        public void InfoBtn_YesSoundHover() { _infoBtn.PostStateMachineEvent("yesSoundHover"); }
        public void InfoBtn_Up() { _infoBtn.PostStateMachineEvent("up"); }
        /// <summary>
        /// The left and right decorations have separate nodes and separate methods. A caller has to
        /// post to both sides to keep them matched.
        /// </summary>
        public void WinGlowL_Off() { _winGlowL.PostStateMachineEvent("off"); }
        public void WinGlowL_WinGlow() { _winGlowL.PostStateMachineEvent("winGlow"); }
        public void WinGlowR_Off() { _winGlowR.PostStateMachineEvent("off"); }
        public void WinGlowR_WinGlow() { _winGlowR.PostStateMachineEvent("winGlow"); }
        public void LightMightAnim_Off() { _lightMightAnim.PostStateMachineEvent("off"); }
        public void LightMightAnim_Default() { _lightMightAnim.PostStateMachineEvent("default"); }
        public void LightMightAnim_WinMode() { _lightMightAnim.PostStateMachineEvent("winMode"); }
        /// <summary>
        /// SetWinLineTextAndImage and ResetWinLineState drive these panel and status events.
        /// </summary>
        public void WinPanel_Off() { _winPanel.PostStateMachineEvent("off"); }
        public void WinPanel_Play() { _winPanel.PostStateMachineEvent("play"); }
        public void WinShortStatus_Default() { _winShortStatus.PostStateMachineEvent("default"); }
        public void WinShortStatus_Play() { _winShortStatus.PostStateMachineEvent("play"); }
        public void WinLongStatus_Default() { _winLongStatus.PostStateMachineEvent("default"); }
        public void WinLongStatus_Play() { _winLongStatus.PostStateMachineEvent("play"); }
        public void GlimmerActionL_Default() { _glimmerActionL.PostStateMachineEvent("default"); }
        public void GlimmerActionL_WinMedium() { _glimmerActionL.PostStateMachineEvent("winMedium"); }
        public void GlimmerActionR_Default() { _glimmerActionR.PostStateMachineEvent("default"); }
        public void GlimmerActionR_WinMedium() { _glimmerActionR.PostStateMachineEvent("winMedium"); }
        public void AceLogoL_Off() { _aceLogoL.PostStateMachineEvent("off"); }
        public void AceLogoL_Default() { _aceLogoL.PostStateMachineEvent("default"); }
        public void AceLogoL_WinMode() { _aceLogoL.PostStateMachineEvent("winMode"); }
        public void AceLogoR_Off() { _aceLogoR.PostStateMachineEvent("off"); }
        public void AceLogoR_Default() { _aceLogoR.PostStateMachineEvent("default"); }
        public void AceLogoR_WinMode() { _aceLogoR.PostStateMachineEvent("winMode"); }
        public void StarsCon_Off() { _starsCon.PostStateMachineEvent("off"); }
        public void StarsCon_Default() { _starsCon.PostStateMachineEvent("default"); }
        public void ConfettiL_Off() { _confettiL.PostStateMachineEvent("off"); }
        public void ConfettiL_ConfettiAnim1() { _confettiL.PostStateMachineEvent("confettiAnim1"); }
        public void ConfettiL_ConfettiAnim2() { _confettiL.PostStateMachineEvent("confettiAnim2"); }
        public void ConfettiR_Off() { _confettiR.PostStateMachineEvent("off"); }
        public void ConfettiR_ConfettiAnim1() { _confettiR.PostStateMachineEvent("confettiAnim1"); }
        public void ConfettiR_ConfettiAnim2() { _confettiR.PostStateMachineEvent("confettiAnim2"); }
        /// <summary>
        /// Coin particle events come in fade-in and fade-out pairs for each size. The ActionPair
        /// tables bind each pair, so StopCoinsAnimation posts the fade-out that matches the last
        /// fade-in.
        /// </summary>
        public void CoinParticles_Off() { _coinParticles.PostStateMachineEvent("off"); }
        public void CoinParticles_SmallWinFadeIn() { _coinParticles.PostStateMachineEvent("smallWinFadeIn"); }
        public void CoinParticles_SmallWinFadeOut() { _coinParticles.PostStateMachineEvent("smallWinFadeOut"); }
        public void CoinParticles_MediumWinFadeIn() { _coinParticles.PostStateMachineEvent("mediumWinFadeIn"); }
        public void CoinParticles_MediumWinFadeOut() { _coinParticles.PostStateMachineEvent("mediumWinFadeOut"); }
        public void CoinParticles_BigWinFadeIn() { _coinParticles.PostStateMachineEvent("bigWinFadeIn"); }
        public void CoinParticles_BigWinFadeOut() { _coinParticles.PostStateMachineEvent("bigWinFadeOut"); }
        public void CoinParticles_HugeWinFadeIn() { _coinParticles.PostStateMachineEvent("hugeWinFadeIn"); }
        public void CoinParticles_HugeWinFadeOut() { _coinParticles.PostStateMachineEvent("hugeWinFadeOut"); }
        /// <summary>
        /// Same sizes as above, posted to the auto-speed particle node. They are used through the
        /// auto-spin table in StartAutoSpinCoinsAnimation.
        /// </summary>
        public void CoinParticlesAutoSpeed_Off() { _coinParticlesAutoSpeed.PostStateMachineEvent("off"); }
        public void CoinParticlesAutoSpeed_SmallWinFadeIn() { _coinParticlesAutoSpeed.PostStateMachineEvent("smallWinFadeIn"); }
        public void CoinParticlesAutoSpeed_SmallWinFadeOut() { _coinParticlesAutoSpeed.PostStateMachineEvent("smallWinFadeOut"); }
        public void CoinParticlesAutoSpeed_MediumWinFadeIn() { _coinParticlesAutoSpeed.PostStateMachineEvent("mediumWinFadeIn"); }
        public void CoinParticlesAutoSpeed_MediumWinFadeOut() { _coinParticlesAutoSpeed.PostStateMachineEvent("mediumWinFadeOut"); }
        public void CoinParticlesAutoSpeed_BigWinFadeIn() { _coinParticlesAutoSpeed.PostStateMachineEvent("bigWinFadeIn"); }
        public void CoinParticlesAutoSpeed_BigWinFadeOut() { _coinParticlesAutoSpeed.PostStateMachineEvent("bigWinFadeOut"); }
        public void CoinParticlesAutoSpeed_HugeWinFadeIn() { _coinParticlesAutoSpeed.PostStateMachineEvent("hugeWinFadeIn"); }
        public void CoinParticlesAutoSpeed_HugeWinFadeOut() { _coinParticlesAutoSpeed.PostStateMachineEvent("hugeWinFadeOut"); }

        #endregion

        #region Machine Animations
        /// <summary>
        /// Lookup tables from animation enum values to the posting methods above.
        /// InitializeMachineAnimations fills all three.
        /// </summary>
        private Dictionary<AceMachineAnimation, Action> _animationActions;
        private Dictionary<CoinsAnimation, ActionPair> _coinsAnimationActions;
        private Dictionary<CoinsAnimation, ActionPair> _coinsAnimationActionsAutoSpin;

        /// <summary>
        /// The pair started most recently by either StartCoinsAnimation or
        /// StartAutoSpinCoinsAnimation. Both methods share it, so StopCoinsAnimation stops
        /// whichever of the two ran last. It is null when no pair is tracked.
        /// </summary>
        private ActionPair _currentCoinsAnimation;

        /// <summary>
        /// None does nothing. A value missing from _animationActions falls back to the default mode
        /// event instead of failing, so an enum value without a table entry shows the default mode.
        /// </summary>
        public void StartMachineAnimation(AceMachineAnimation animation)
        {
            if (animation == AceMachineAnimation.None)
            {
                return;
            }

            Action action;
            if (!_animationActions.TryGetValue(animation, out action))
            {
                action = ActionEventsCon_EventModeDefault;
            }

            action();
        }

        /// <summary>
        /// For a missing key, both particle nodes are turned off and the tracked pair is dropped,
        /// so particles from an earlier win do not keep playing. Example: CoinsAnimation.Small
        /// posts "mediumWinFadeIn" to _coinParticles, and a later StopCoinsAnimation posts
        /// "mediumWinFadeOut".
        /// </summary>
        public void StartCoinsAnimation(CoinsAnimation animation)
        {
            ActionPair action;
            if (!_coinsAnimationActions.TryGetValue(animation, out action))
            {
                CoinParticles_Off();
                CoinParticlesAutoSpeed_Off();
                _currentCoinsAnimation = null;
                return;
            }

            _currentCoinsAnimation = action;
            _currentCoinsAnimation.Start();
        }

        /// <summary>
        /// Same flow as StartCoinsAnimation, but it uses the auto-spin table, so the events go to
        /// _coinParticlesAutoSpeed. It replaces the shared tracked pair, so a normal pair started
        /// earlier is no longer tracked.
        /// </summary>
        public void StartAutoSpinCoinsAnimation(CoinsAnimation animation)
        {
            ActionPair action;
            if (!_coinsAnimationActionsAutoSpin.TryGetValue(animation, out action))
            {
                CoinParticles_Off();
                CoinParticlesAutoSpeed_Off();
                _currentCoinsAnimation = null;
                return;
            }

            _currentCoinsAnimation = action;
            _currentCoinsAnimation.Start();
        }

        /// <summary>
        /// If a pair is tracked, only that pair's stop action runs. If none is tracked, both
        /// particle nodes are turned off directly. In both cases StopWinSound then silences the win
        /// sound node.
        /// </summary>
        public void StopCoinsAnimation()
        {
            if (_currentCoinsAnimation != null)
            {
                _currentCoinsAnimation.Stop();
                _currentCoinsAnimation = null;
            }
            else
            {
                CoinParticlesAutoSpeed_Off();
                CoinParticles_Off();
            }

            StopWinSound();
        }

        /// <summary>
        /// Posts "off" to the action events node, then restarts the state machines of that node and
        /// of the glow and confetti nodes. All other nodes keep their current states.
        /// </summary>
        public void ResetAnimations()
        {
            ActionEventsCon_Off();
            _actionEventsCon.RestartStateMachine();
            _winGlowL.RestartStateMachine();
            _winGlowR.RestartStateMachine();
            _confettiL.RestartStateMachine();
            _confettiR.RestartStateMachine();
        }

        /// <summary>
        /// Holds the start and stop actions of one coin animation together, so the matching stop
        /// can run later without knowing which animation was started.
        /// </summary>
        private class ActionPair
        {
            public Action Start { get; }
            public Action Stop { get; }

            public ActionPair(Action start, Action stop)
            {
                Start = start;
                Stop = stop;
            }
        }

        /// <summary>
        /// SmallSingle maps to the small fade events and Small maps to the medium ones, so the enum
        /// names and the event names do not line up by size. None maps to the off event for both
        /// start and stop, in both coin tables.
        /// </summary>
        private void InitializeMachineAnimations()
        {
            _animationActions = new Dictionary<AceMachineAnimation, Action>
            {
                {AceMachineAnimation.Idle, ActionEventsCon_EventModeDefault},
                {AceMachineAnimation.Spin, ActionEventsCon_EventModeSpin},
                {AceMachineAnimation.SmallWin, ActionEventsCon_EventModeWinSmall},
                {AceMachineAnimation.MediumWin, ActionEventsCon_EventModeWinMedium},
                {AceMachineAnimation.BigWin, ActionEventsCon_EventModeWinBig},
                {AceMachineAnimation.HugeWin, ActionEventsCon_EventModeWinHuge},
            };
            _coinsAnimationActions = new Dictionary<CoinsAnimation, ActionPair>
            {
                {CoinsAnimation.None, new ActionPair(CoinParticles_Off, CoinParticles_Off)},
                {CoinsAnimation.SmallSingle, new ActionPair(CoinParticles_SmallWinFadeIn,CoinParticles_SmallWinFadeOut)},
                {CoinsAnimation.Small, new ActionPair(CoinParticles_MediumWinFadeIn,CoinParticles_MediumWinFadeOut)},
                {CoinsAnimation.Big, new ActionPair(CoinParticles_BigWinFadeIn,CoinParticles_BigWinFadeOut)},
                {CoinsAnimation.Huge, new ActionPair(CoinParticles_HugeWinFadeIn,CoinParticles_HugeWinFadeOut)}
            };

            _coinsAnimationActionsAutoSpin = new Dictionary<CoinsAnimation, ActionPair>
            {
                {CoinsAnimation.None, new ActionPair(CoinParticlesAutoSpeed_Off, CoinParticlesAutoSpeed_Off)},
                {CoinsAnimation.SmallSingle, new ActionPair(CoinParticlesAutoSpeed_SmallWinFadeIn,CoinParticlesAutoSpeed_SmallWinFadeOut)},
                {CoinsAnimation.Small, new ActionPair(CoinParticlesAutoSpeed_MediumWinFadeIn,CoinParticlesAutoSpeed_MediumWinFadeOut)},
                {CoinsAnimation.Big, new ActionPair(CoinParticlesAutoSpeed_BigWinFadeIn,CoinParticlesAutoSpeed_BigWinFadeOut)},
                {CoinsAnimation.Huge, new ActionPair(CoinParticlesAutoSpeed_HugeWinFadeIn,CoinParticlesAutoSpeed_HugeWinFadeOut)}
            };
        }

        /// <summary>
        /// Only the machine animation table is emptied. After this, StartMachineAnimation falls
        /// back to the default mode event for every value except None.
        /// </summary>
        private void DeInitializeMachineAnimations()
        {
            _animationActions.Clear();
        }

        /// <summary>
        /// Stops every SoundPlayerNode child of the sound node, skipping other node types through
        /// the null-conditional call. It then posts noSound so the node's state machine also
        /// switches to silence.
        /// </summary>
        private void StopWinSound()
        {
            foreach (var node in _soundCloud.Children)
            {
                var player = node as SoundPlayerNode;
                player?.Stop();
            }
            SoundCloud_NoSound();
        }
        #endregion
    }
}
