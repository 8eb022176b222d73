/*
 * Runs a pick-board popup: a 44-cell grid of buttons, jackpot holders, a boards progress meter and
 * an extra-pick animation, all filled from a BlastGameFeatureModel. InitializeComponents looks up
 * the public node fields by id, the constructor builds index maps from them, and SetData must run
 * before any method that reads the feature model. A pick result comes in through ShowPickResult,
 * which posts a named state-machine event to the picked cell; for jackpot symbols it also animates
 * a big colored icon whose offset is moved each frame through FramePulse. Full-screen fade nodes
 * dim the board and catch touches for preview mode, the extra-pick animation and the boards meter
 * animation, and ShowNextBoardPreview resets the grid for the next board. Each of the one-line
 * public methods near the end posts one fixed event to one scene node.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Ext.Utils;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Media;
using Monosyne.Scene.V3.Resources;
using Monosyne.Sprite;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.BlastGame.Model;
using BRITEVEX.BlastGame.UI.ProgressiveJackpot;
using BRITEVEX.PickGame.API.Enum;
using Image = Monosyne.Graphics.Texture2D;
using BRITEVEX.DynamicAssets.API;
using SF.Common.Logging;
using Monosyne.Graphics;
using Monosyne.Renderers;
using Monosyne.Actions;
using BRITEVEX.PickGame.API.Model;

#endregion

namespace BRITEVEX.BlastGame.UI
{
    /// <summary>
    /// Binds the popup to its scene object file. Every public node field below is resolved by id
    /// inside that scene by InitializeComponents, so an id renamed in the scene leaves the matching
    /// field unresolved.
    /// </summary>
    [SceneResource("BlastGame/GameBoard/sceneGameBoard@.object", ScreenConstructor.Method, SceneVersion.V1)]
    public class BlastGamePopup : PopupV3<Unit>, ICustomizableViewItem
    {
        /// <summary>
        /// One logger shared by all instances. The only shown uses are the two asset-failure
        /// messages in InitItems.
        /// </summary>
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("BlastGamePopup", null);

        /// <summary>
        /// Maps an asset key to the code that consumes that asset's stream. It is built once in the
        /// constructor and exposed read-only through CustomGraphicAssetsHandlers.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;

        /// <summary>
        /// Spacing in draw order between successive cover groups in InitItems. The same value also
        /// lifts the extra-pick animation above the highest cell in InitExtraPickAnimation.
        /// </summary>
        private const int DrawOrderDelta = 50;
        /// <summary>
        /// Length passed to the progress-bar action in StartProgressBarAnimation, in whatever unit
        /// ActionHelpers uses for durations.
        /// </summary>
        private const int BoardsMeterAnimationDuration = 1000;
        /// <summary>
        /// The three fade coefficients are passed to FadeNode. Preview mode uses 0.5, the boards
        /// meter animation 0.8, and the extra-pick animation 0.0, where the fade only blocks
        /// touches and shows nothing.
        /// </summary>
        private const float FadeCoefficientForPreviewMode = 0.5f;
        private const float FadeCoefficientForBoardsMeterAnimation = 0.8f;
        private const float FadeCoefficientForInvisibleFade = 0.0f;
        /// <summary>
        /// Length of the coins count-up, passed to Animator.LinearInterpolationAsync in
        /// ShowCoinsAmountIncreasingAnimation.
        /// </summary>
        private const int CoinsCountingAnimationDuration = 3000;
        /// <summary>
        /// Used in three roles: it is the first value of the coins count-up, the draw-order step
        /// for the first cover group in InitItems, and the DrawOrder that ClearItemsMap gives every
        /// cell.
        /// </summary>
        private const int CoinsCountingStartValue = 100;
        /// <summary>
        /// A jackpot particle flight ends once the frameTime values summed in TrackParticlesFlight
        /// reach this total. It is in the unit that FramePulse reports.
        /// </summary>
        private const int ParticlesFlyTotalDuration = 375;

        /// <summary>
        /// Handed to each WebImageNode created for a cell cover in InitItems.
        /// </summary>
        private readonly WebImageLoader _webImageLoader;

        /// <summary>
        /// Points at the fade created most recently. Each InitFade call replaces it with a new
        /// node, and earlier nodes stay in the scene with whatever FadeEnabled value they were last
        /// given.
        /// </summary>
        private FadeNode _fadeNode;
        /// <summary>
        /// Index equals pick position: InitItemsMap fills it in numeric order, so _itemsMap[n] is
        /// _itemN. ShowPickResult, PrepareJackpotSymbol and InitItems all index it with positions
        /// taken from the models.
        /// </summary>
        private ButtonNode[] _itemsMap;
        /// <summary>
        /// One flag per cell, parallel to _itemsMap. InitItems sets a flag when it attaches the
        /// Clicked handler, so a cell reused on a later board is not given a second handler.
        /// </summary>
        private bool[] _itemClickSubscribed;
        /// <summary>
        /// The four holder containers in index order 0 to 3. SetJackpot(i, ...) writes into entry
        /// i.
        /// </summary>
        private ContainerNode[] _jackpotHolders;
        /// <summary>
        /// Maps the number of jackpots to the _jpHolders state event. It has entries only for
        /// counts 1 to 4.
        /// </summary>
        private Dictionary<int, string> _jackpotAmountStates;
        /// <summary>
        /// Maps a color key from the caller to the event posted to a cell's itemJpIcon, for example
        /// "green" to "greenItem".
        /// </summary>
        private Dictionary<string, string> _colorStates;
        /// <summary>
        /// Maps a color key to one of the four big icon nodes. ShowJackpotSymbol uses it to choose
        /// which icon animates and flies.
        /// </summary>
        private Dictionary<string, ControlNode> _bigIcons;
        /// <summary>
        /// The stream saved by the "grandWinIconUrl" handler. It is read again by each ShowGrandWin
        /// call, so one stream object feeds the image for every grand win.
        /// </summary>
        private Stream _grandWinIconStream;
        /// <summary>
        /// The current board data. SetData sets it, and ShowNextBoardPreview replaces it after the
        /// meter animation. Most private methods read it without checking for null, so they need
        /// SetData to have run.
        /// </summary>
        private BlastGameFeatureModel _featureModel;
        /// <summary>
        /// The big icon currently being moved by TrackParticlesFlight. ShowJackpotSymbol sets it
        /// before it subscribes the per-frame handler.
        /// </summary>
        private ControlNode _flyingParticle;
        /// <summary>
        /// World position of the blue big icon, captured once in InitJackpot. It serves as the
        /// flight start for every color.
        /// </summary>
        private Vector2D _initialParticlesWorldPosition;
        /// <summary>
        /// Flight end point supplied by the caller through SetDestionationJackpotSymbolFlyPosition.
        /// It stays at its default value until that method is called.
        /// </summary>
        private Vector2D _destinationParticlesPosition;
        /// <summary>
        /// Time accumulated during the current flight. It is reset to zero when the flight
        /// completes, so the next flight starts from the beginning.
        /// </summary>
        private float _particlesFlyElapsedTime;
        /// <summary>
        /// Starts empty. Because no key in _bigIcons is empty, ShowJackpotSymbol returns
        /// immediately until PrepareJackpotSymbol has stored a known color.
        /// </summary>
        private string _colorState = string.Empty;

        #region Public Properties

        /// <summary>
        /// Exposes the handler dictionary built in the constructor. Callers look up an asset key
        /// and invoke the handler with that asset's stream.
        /// </summary>
        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        /// <summary>
        /// Builds a new, empty dictionary on every read. No text asset is handled, and entries a
        /// caller adds are lost at the next read.
        /// </summary>
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return new Dictionary<string, Action<string>>(); }
        }

        #endregion

        /// <summary>
        /// Raised with the cell position when a hidden cell is clicked. The empty initial handler
        /// means Invoke in InitItems never meets a null delegate.
        /// </summary>
        public event Action<int> ItemClicked = a => {};

        /// <summary>
        /// Raised by the preview-mode fade on any touch release. It starts with an empty handler,
        /// so the call in OnFadeTouchInPreviewMode needs no null check.
        /// </summary>
        public event Action InactiveStateClicked = () => { };
        
        // ReSharper disable UnassignedField.Global
        // ReSharper disable InconsistentNaming
        public ControlNode    _backgroundContainer;
        /// <summary>
        /// Parent of all 44 cells. Its own state machine takes the board-wide "JPOn" and "JPOff"
        /// events, which are separate from each cell's events.
        /// </summary>
        public ControlNode    _itemGridStates;
        /// <summary>
        /// Parent of the four jackpot holders. Its state machine takes the holder-count events
        /// chosen in SetJackpotMode.
        /// </summary>
        public ControlNode    _jpHolders;
        /// <summary>
        /// Parent of the four big colored icons. InitializeComponents looks them up inside this
        /// node.
        /// </summary>
        public ControlNode    _jPBigIconPincenter;
        /// <summary>
        /// Contains the progress bar and the progressive animation. ShowFadeForBoardMeterAnimation
        /// raises its DrawOrder so it draws above the dimming fade.
        /// </summary>
        public ControlNode    _boardMeter;
        /// <summary>
        /// Its "playSound" event is posted at the start of the coins count-up.
        /// </summary>
        public ControlNode    _soundAmount;
        /// <summary>
        /// Its "SoundOn" event is posted when a jackpot symbol's big icon starts animating.
        /// </summary>
        public ControlNode    _soundJP;
        /// <summary>
        /// Holds the two template text nodes whose visible text AmountTxtBlastText and
        /// AmountTxtCoinsText read.
        /// </summary>
        public ControlNode    _texts;
        /// <summary>
        /// The board header. It shows either the blast template text or the coins template filled
        /// with the reward amount.
        /// </summary>
        public BitmapTextNode _amountTxt;
        public BitmapTextNode _titleTxt;
        public ControlNode    _logoContainer;
        /// <summary>
        /// Displays the extra-pick count and also serves as that count's storage.
        /// DecreaseExtraPicksCounter reads the number back out of this text.
        /// </summary>
        public BitmapTextNode _extraPickRevard;
        /// <summary>
        /// Receives the extra-pick icon image from InitExtraPickAnimation, together with
        /// _extraPickContainer.
        /// </summary>
        public ControlNode    _extraPickIndication;
        /// <summary>
        /// Animated node for the extra-pick sequence. Its "start" and "hide" events are posted by
        /// ActivateExtraPick and by the one-shot touch handler.
        /// </summary>
        public ControlNode    _extraPickAnimation;
        /// <summary>
        /// The cell fields are declared, and looked up, in groups of four (4–7, 0–3, 12–15, …).
        /// InitItemsMap reorders them by number, so code must go through _itemsMap rather than
        /// depend on this declaration order.
        /// </summary>
        public ButtonNode     _item4;
        public ButtonNode     _item5;
        public ButtonNode     _item6;
        public ButtonNode     _item7;
        public ButtonNode     _item0;
        public ButtonNode     _item1;
        public ButtonNode     _item2;
        public ButtonNode     _item3;
        public ButtonNode     _item12;
        public ButtonNode     _item13;
        public ButtonNode     _item14;
        public ButtonNode     _item15;
        public ButtonNode     _item20;
        public ButtonNode     _item21;
        public ButtonNode     _item22;
        public ButtonNode     _item23;
        public ButtonNode     _item28;
        public ButtonNode     _item29;
        public ButtonNode     _item30;
        public ButtonNode     _item31;
        public ButtonNode     _item36;
        public ButtonNode     _item37;
        public ButtonNode     _item38;
        public ButtonNode     _item39;
        public ButtonNode     _item8;
        public ButtonNode     _item9;
        public ButtonNode     _item10;
        public ButtonNode     _item11;
        public ButtonNode     _item16;
        public ButtonNode     _item17;
        public ButtonNode     _item18;
        public ButtonNode     _item19;
        public ButtonNode     _item24;
        public ButtonNode     _item25;
        public ButtonNode     _item26;
        public ButtonNode     _item27;
        public ButtonNode     _item32;
        public ButtonNode     _item33;
        public ButtonNode     _item34;
        public ButtonNode     _item35;
        public ButtonNode     _item40;
        public ButtonNode     _item41;
        public ButtonNode     _item42;
        public ButtonNode     _item43;
        /// <summary>
        /// The four jackpot holder containers, gathered into _jackpotHolders in InitJackpot.
        /// </summary>
        public ContainerNode  _jpItemHolder0;
        public ContainerNode  _jpItemHolder1;
        public ContainerNode  _jpItemHolder2;
        public ContainerNode  _jpItemHolder3;
        /// <summary>
        /// The four big jackpot icons, one per color key in _bigIcons. The blue one also fixes the
        /// flight start position.
        /// </summary>
        public ControlNode    _blueBigIcon;
        public ControlNode    _redBigIcon;
        public ControlNode    _greenBigIcon;
        public ControlNode    _violetBigIcon;
        /// <summary>
        /// The boards progress bar. Its numeric value is a fraction of boards done, set in
        /// InitBoardsProgressMeter and animated in StartProgressBarAnimation.
        /// </summary>
        public ProgressBarNode _progress;
        /// <summary>
        /// Its "animation" state is awaited during the boards meter sequence. The event filter
        /// added in SetupIncreaseBoardsNumberEvent listens on this node.
        /// </summary>
        public ControlNode    _progressiveAnimation;
        /// <summary>
        /// Template text shown in the header when a board has no coins reward.
        /// </summary>
        public BitmapTextNode _amountTxt_blast;
        /// <summary>
        /// Its visible text is used as a string.Format pattern with the formatted coins amount as
        /// argument 0. A pattern with malformed braces would make string.Format throw a
        /// FormatException.
        /// </summary>
        public BitmapTextNode _amountTxt_coins;
        /// <summary>
        /// Receives the extra-pick icon image, alongside _extraPickIndication.
        /// </summary>
        public ContainerNode  _extraPickContainer;
        public MultilineBitmapTextNode _txt_choose_again;
        /// <summary>
        /// Receives the "lastBoardPrizeUrl" image. It is found inside the progressive animation, so
        /// the image appears as part of that animation.
        /// </summary>
        public ContainerNode  _prizeContainer;
        public ContainerNode  _prize;
        /// <summary>
        /// Shows progress as "done/total". It is written by SetBoardsNumber.
        /// </summary>
        public BitmapTextNode _boardNumber;
        /// <summary>
        /// The per-cell cover containers. InitItems and ClearItemsMap reach the same nodes by
        /// looking up "coverImage" inside _itemsMap entries rather than through these fields.
        /// </summary>
        public ContainerNode  _item4coverImage;
        public ContainerNode  _item5coverImage;
        public ContainerNode  _item6coverImage;
        public ContainerNode  _item7coverImage;
        public ContainerNode  _item0coverImage;
        public ContainerNode  _item1coverImage;
        public ContainerNode  _item2coverImage;
        public ContainerNode  _item3coverImage;
        public ContainerNode  _item12coverImage;
        public ContainerNode  _item13coverImage;
        public ContainerNode  _item14coverImage;
        public ContainerNode  _item15coverImage;
        public ContainerNode  _item20coverImage;
        public ContainerNode  _item21coverImage;
        public ContainerNode  _item22coverImage;
        public ContainerNode  _item23coverImage;
        public ContainerNode  _item28coverImage;
        public ContainerNode  _item29coverImage;
        public ContainerNode  _item30coverImage;
        public ContainerNode  _item31coverImage;
        public ContainerNode  _item36coverImage;
        public ContainerNode  _item37coverImage;
        public ContainerNode  _item38coverImage;
        public ContainerNode  _item39coverImage;
        public ContainerNode  _item8coverImage;
        public ContainerNode  _item9coverImage;
        public ContainerNode  _item10coverImage;
        public ContainerNode  _item11coverImage;
        public ContainerNode  _item16coverImage;
        public ContainerNode  _item17coverImage;
        public ContainerNode  _item18coverImage;
        public ContainerNode  _item19coverImage;
        public ContainerNode  _item24coverImage;
        public ContainerNode  _item25coverImage;
        public ContainerNode  _item26coverImage;
        public ContainerNode  _item27coverImage;
        public ContainerNode  _item32coverImage;
        public ContainerNode  _item33coverImage;
        public ContainerNode  _item34coverImage;
        public ContainerNode  _item35coverImage;
        public ContainerNode  _item40coverImage;
        public ContainerNode  _item41coverImage;
        public ContainerNode  _item42coverImage;
        public ContainerNode  _item43coverImage;
        /// <summary>
        /// The per-cell grand-win containers. ShowGrandWin adds an image node to the picked cell's
        /// container after finding it by id.
        /// </summary>
        public ContainerNode  _item4grandWinImage;
        public ContainerNode  _item5grandWinImage;
        public ContainerNode  _item6grandWinImage;
        public ContainerNode  _item7grandWinImage;
        public ContainerNode  _item0grandWinImage;
        public ContainerNode  _item1grandWinImage;
        public ContainerNode  _item2grandWinImage;
        public ContainerNode  _item3grandWinImage;
        public ContainerNode  _item12grandWinImage;
        public ContainerNode  _item13grandWinImage;
        public ContainerNode  _item14grandWinImage;
        public ContainerNode  _item15grandWinImage;
        public ContainerNode  _item20grandWinImage;
        public ContainerNode  _item21grandWinImage;
        public ContainerNode  _item22grandWinImage;
        public ContainerNode  _item23grandWinImage;
        public ContainerNode  _item28grandWinImage;
        public ContainerNode  _item29grandWinImage;
        public ContainerNode  _item30grandWinImage;
        public ContainerNode  _item31grandWinImage;
        public ContainerNode  _item36grandWinImage;
        public ContainerNode  _item37grandWinImage;
        public ContainerNode  _item38grandWinImage;
        public ContainerNode  _item39grandWinImage;
        public ContainerNode  _item8grandWinImage;
        public ContainerNode  _item9grandWinImage;
        public ContainerNode  _item10grandWinImage;
        public ContainerNode  _item11grandWinImage;
        public ContainerNode  _item16grandWinImage;
        public ContainerNode  _item17grandWinImage;
        public ContainerNode  _item18grandWinImage;
        public ContainerNode  _item19grandWinImage;
        public ContainerNode  _item24grandWinImage;
        public ContainerNode  _item25grandWinImage;
        public ContainerNode  _item26grandWinImage;
        public ContainerNode  _item27grandWinImage;
        public ContainerNode  _item32grandWinImage;
        public ContainerNode  _item33grandWinImage;
        public ContainerNode  _item34grandWinImage;
        public ContainerNode  _item35grandWinImage;
        public ContainerNode  _item40grandWinImage;
        public ContainerNode  _item41grandWinImage;
        public ContainerNode  _item42grandWinImage;
        public ContainerNode  _item43grandWinImage;
        /// <summary>
        /// The per-cell jackpot icons. These are the nodes the color wrappers post to and that
        /// PrepareJackpotSymbol finds by id.
        /// </summary>
        public ControlNode    _item4itemJpIcon;
        public ControlNode    _item5itemJpIcon;
        public ControlNode    _item6itemJpIcon;
        public ControlNode    _item7itemJpIcon;
        public ControlNode    _item0itemJpIcon;
        public ControlNode    _item1itemJpIcon;
        public ControlNode    _item2itemJpIcon;
        public ControlNode    _item3itemJpIcon;
        public ControlNode    _item12itemJpIcon;
        public ControlNode    _item13itemJpIcon;
        public ControlNode    _item14itemJpIcon;
        public ControlNode    _item15itemJpIcon;
        public ControlNode    _item20itemJpIcon;
        public ControlNode    _item21itemJpIcon;
        public ControlNode    _item22itemJpIcon;
        public ControlNode    _item23itemJpIcon;
        public ControlNode    _item28itemJpIcon;
        public ControlNode    _item29itemJpIcon;
        public ControlNode    _item30itemJpIcon;
        public ControlNode    _item31itemJpIcon;
        public ControlNode    _item36itemJpIcon;
        public ControlNode    _item37itemJpIcon;
        public ControlNode    _item38itemJpIcon;
        public ControlNode    _item39itemJpIcon;
        public ControlNode    _item8itemJpIcon;
        public ControlNode    _item9itemJpIcon;
        public ControlNode    _item10itemJpIcon;
        public ControlNode    _item11itemJpIcon;
        public ControlNode    _item16itemJpIcon;
        public ControlNode    _item17itemJpIcon;
        public ControlNode    _item18itemJpIcon;
        public ControlNode    _item19itemJpIcon;
        public ControlNode    _item24itemJpIcon;
        public ControlNode    _item25itemJpIcon;
        public ControlNode    _item26itemJpIcon;
        public ControlNode    _item27itemJpIcon;
        public ControlNode    _item32itemJpIcon;
        public ControlNode    _item33itemJpIcon;
        public ControlNode    _item34itemJpIcon;
        public ControlNode    _item35itemJpIcon;
        public ControlNode    _item40itemJpIcon;
        public ControlNode    _item41itemJpIcon;
        public ControlNode    _item42itemJpIcon;
        public ControlNode    _item43itemJpIcon;
        /// <summary>
        /// Text node inside the prize container, resolved last in InitializeComponents.
        /// </summary>
        public BitmapTextNode _txt;
        // ReSharper restore UnassignedField.Global
        // ReSharper restore InconsistentNaming

        public BlastGamePopup(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(node, contentManager)
        {
            // The loader is kept for the WebImageNode covers created in InitItems.
            _webImageLoader = webImageLoader;
            // InitItemsMap and InitJackpot read the node fields, so InitializeComponents must have
            // filled them before this body runs. InitItemsMap also has to come before any asset
            // handler runs, because InitExtraPickAnimation reads _itemsMap.
            InitItemsMap();
            InitJackpot();
            // Attaches the board-number filter once per popup. The filter reads _featureModel only
            // when the event fires, so a later model swap is picked up.
            SetupIncreaseBoardsNumberEvent();


            // Each lambda reads its target field when invoked, not when built. The dictionary can
            // therefore be created after the scene fields are set and still reach the right nodes.
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                { "backgroundUrl", s => SetImageNodeByAssetName(s, _backgroundContainer) },
                { "logoUrl", s => SetImageNodeByAssetName(s, _logoContainer) },
                { "extraPickIconUrl", InitExtraPickAnimation },
                { "grandWinIconUrl", SaveGrandWinIconStream },
                { "lastBoardPrizeUrl", s => SetImageNodeByAssetName(s, _prizeContainer) }
            };
        }

        /// <summary>
        /// Puts a holder view into slot i, which must be 0 to 3 to index _jackpotHolders. Calling
        /// it again for the same slot disposes the previous view before adding the new one.
        /// </summary>
        public void SetJackpot(int i, ProgressiveJackpot.JackpotHolderView jackpotView)
        {
            SetJackPotIntoContainer(_jackpotHolders[i], jackpotView);
        }
        
        /// <summary>
        /// Stores the model, then fills the header text, the boards meter and the grid in that
        /// order. InitItems can close the popup when a cover asset key is missing, so the popup may
        /// already be closing when this returns.
        /// </summary>
        public void SetData(BlastGameFeatureModel featureModel)
        {
            _featureModel = featureModel;
            InitBoardHeader();
            InitBoardsProgressMeter();
            InitItems();
        }

        /// <summary>
        /// Switches the grid to its jackpot state and picks the holder layout from the jackpot
        /// count. For example, 3 jackpots send "threeHolder"; a count of 0 or above 4 leaves
        /// _jpHolders in its current state.
        /// </summary>
        public void SetJackpotMode()
        {
            ItemGridStates_JPOn();
            int jackpotAmount = _featureModel.JackpotModel.Jackpots.Length;
            if (_jackpotAmountStates.ContainsKey(jackpotAmount))
            {
                // Sends a ParamEvent directly to the state machine, unlike the wrapper methods,
                // which post by name.
                _jpHolders.StateMachine.SendEvent(new ParamEvent<string>(_jackpotAmountStates[jackpotAmount]));
            }
        }

        /// <summary>
        /// Dims the board at half strength and routes any touch release to InactiveStateClicked.
        /// </summary>
        public void SetPreviewMode()
        {
            ShowFadeForPreviewMode();
        }

        /// <summary>
        /// The stored point is later reduced by _initialParticlesWorldPosition in
        /// GetFlyParticlesCurrentPosition, so it should be given in the same world space that
        /// CalculateLocalToWorld produced.
        /// </summary>
        public void SetDestionationJackpotSymbolFlyPosition(Vector2D destinationFlyPosition)
        {
            _destinationParticlesPosition = destinationFlyPosition;
        }
        
        /// <summary>
        /// Shows one pick on its cell and returns the task of that cell's animation. Callers that
        /// await it wait for the state-machine transition, or for the whole jackpot sequence on a
        /// JackpotSymbol pick.
        /// </summary>
        public Task ShowPickResult(PickGamePickItemModel pickModel)
        {
            // The model's count overwrites the displayed counter, replacing any local decrement
            // made earlier by DecreaseExtraPicksCounter.
            _extraPickRevard.TextLineRenderer.Text = pickModel.ExtraPicksAmount.ToString();

            // The position indexes _itemsMap directly. A value outside 0 to 43 throws an
            // IndexOutOfRangeException here.
            int position = pickModel.Item.Position;
            // Blocks further input on the picked cell before its animation starts, so it cannot be
            // picked twice. ClearItemsMap is the only shown place that sets this back to false.
            _itemsMap[position].BlockEvents = true;
            switch (pickModel.RealPickResult)
            {
                case PickGameItemType.EmptySpace:
                    return _itemsMap[position].PostStateMachineEventAsync("lose");
                case PickGameItemType.SmallReward:
                    return _itemsMap[position].PostStateMachineEventAsync("winSmall");
                case PickGameItemType.FreeGems:
                    return _itemsMap[position].PostStateMachineEventAsync("winGems");
                case PickGameItemType.FreeCards:
                    return _itemsMap[position].PostStateMachineEventAsync("winCards");
                case PickGameItemType.GrandWin:
                    // A grand win first loads the saved icon into the cell, then plays "winGrand".
                    return ShowGrandWin(position);
                case PickGameItemType.JackpotSymbol:
                    // Jackpot symbols run the longer sequence in ShowJackpotSymbol, which relies
                    // on a color stored earlier by PrepareJackpotSymbol.
                    return ShowJackpotSymbol(position);
                default:
                    // Any other type, including Hidden, posts no event and returns an already
                    // completed task, so an awaiting caller continues at once.
                    return Task.FromResult(Unit.Nothing);
            }
        }

        /// <summary>
        /// Only keeps the reference. The stream is consumed later, each time ShowGrandWin builds an
        /// ImageStreamNode from it.
        /// </summary>
        private void SaveGrandWinIconStream(Stream stream)
        {
            _grandWinIconStream = stream;
        }

        /// <summary>
        /// Builds the lookup tables used by the jackpot features and captures the flight start. It
        /// runs in the constructor, so it reads node fields that InitializeComponents has already
        /// filled.
        /// </summary>
        private void InitJackpot()
        {
            _jackpotAmountStates = new Dictionary<int, string>
            {
                { 1, "oneHolder" },
                { 2, "twoHolder" },
                { 3, "threeHolder" },
                { 4, "fourHolder" }
            };

            // Slot order here defines the index used by SetJackpot, so slot 0 is jpItemHolder0.
            _jackpotHolders = new [] { _jpItemHolder0, _jpItemHolder1, _jpItemHolder2, _jpItemHolder3 };

            // Keys are lowercase, and the default string comparer is case-sensitive, so "Blue"
            // would not match in PrepareJackpotSymbol or ShowJackpotSymbol.
            _colorStates = new Dictionary<string, string>
            {
                { "blue", "blueItem" },
                { "violet", "violetItem" },
                { "green", "greenItem" },
                { "red", "redItem" }
            };
            
            // Must have the same keys as _colorStates: a color accepted by PrepareJackpotSymbol
            // but missing here would make ShowJackpotSymbol return early.
            _bigIcons = new Dictionary<string, ControlNode>
            {
                { "blue", _blueBigIcon },
                { "violet", _violetBigIcon },
                { "green", _greenBigIcon },
                { "red", _redBigIcon },
            };

            // Computed once, from the blue icon only, at construction time. Any later movement of
            // the icons is not reflected in the flight start.
            _initialParticlesWorldPosition = _blueBigIcon.CalculateLocalToWorld(Vector2D.Zero);
        }

        /// <summary>
        /// Makes the slot visible, disposes whatever it held, and adds the new view. The slot then
        /// owns the view until the next call for the same slot disposes it.
        /// </summary>
        private void SetJackPotIntoContainer(ContainerNode container, ControlNode view)
        {
            container.Visible = true;
            container.RemoveAllChildren(ComponentRemoveMode.DisposeRemoved);
            container.AddChild(view);
        }

        /// <summary>
        /// A fade at coefficient 0.5 that swallows touches on itself. Any touch release on the
        /// platform's touch panel then raises InactiveStateClicked.
        /// </summary>
        private void ShowFadeForPreviewMode()
        {
            InitFadeWithTouchEvent(FadeCoefficientForPreviewMode, OnFadeTouchInPreviewMode);
        }

        /// <summary>
        /// Dims the board at 0.8 and draws the meter at 256, one above the fade's 255, so the meter
        /// stays undimmed above it.
        /// </summary>
        private void ShowFadeForBoardMeterAnimation()
        {
            InitFade(FadeCoefficientForBoardsMeterAnimation);
            _boardMeter.DrawOrder = _fadeNode.DrawOrder + 1;
        }

        /// <summary>
        /// Creates the fade, makes it consume its own touches, then attaches the given release
        /// handler to the platform-wide touch panel.
        /// </summary>
        private void InitFadeWithTouchEvent(float fadeCoefficient, Action<Touch, Touch> onFadeTouchAction)
        {
            InitFade(fadeCoefficient);
            // Accepting every touch on the fade keeps it from reaching the cells drawn below. A
            // new lambda is added to each fade node, so the handlers do not accumulate on one
            // node.
            _fadeNode.TouchEvent += (w, e) => e.Accept(); 
            ResubscribeFadeTouch(onFadeTouchAction);
        }

        /// <summary>
        /// Removing the handler before adding it keeps one subscription of a given method even when
        /// the same fade mode is started twice. Removing a handler that is not attached is harmless
        /// for .NET events.
        /// </summary>
        private void ResubscribeFadeTouch(Action<Touch, Touch> onFadeTouch)
        {
            // The subscription is on the platform touch panel, not on the fade, so it fires for
            // releases anywhere on screen.
            _fadeNode.Game.Platform.TouchPanel.Up -= onFadeTouch;
            _fadeNode.Game.Platform.TouchPanel.Up += onFadeTouch;
        }

        /// <summary>
        /// Draw order 255 puts the fade above cells whose order was raised by InitItems, as long as
        /// the cell orders stay below 255.
        /// </summary>
        private void InitFade(float fadeCoefficient)
        {
            _fadeNode = new FadeNode(Game, fadeCoefficient) {Id = "fadeNode", DrawOrder = 255};
            // Adds the fade to the popup's root scene object, so it covers the whole board.
            _sceneObject.AddChild(_fadeNode);
            _fadeNode.FadeEnabled = true;
        }

        /// <summary>
        /// The touch arguments are ignored. Any release is treated as a request to leave the
        /// inactive preview state.
        /// </summary>
        private void OnFadeTouchInPreviewMode(Touch arg1, Touch arg2)
        {
            InactiveStateClicked();
        }

        /// <summary>
        /// The preview-mode handler stays on the platform-wide TouchPanel.Up until the popup is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the preview handler is removed here. The extra-pick handler unsubscribes itself
            // when it fires, and no fade, and so no handler, exists if no fade mode was started.
            if (disposing && _fadeNode != null)
                _fadeNode.Game.Platform.TouchPanel.Up -= OnFadeTouchInPreviewMode;
            base.Dispose(disposing);
        }

        /// <summary>
        /// One-shot release handler used during the extra-pick animation. It has to be async void
        /// to match the Action&lt;Touch, Touch&gt; signature of the touch panel event.
        /// </summary>
        private async void OnFadeTouchOnExtraPickAnimation(Touch arg1, Touch arg2)
        {
            // Unsubscribing first means a second release while "hide" is running does not post
            // "hide" again.
            _fadeNode.Game.Platform.TouchPanel.Up -= OnFadeTouchOnExtraPickAnimation;
            await _extraPickAnimation.PostStateMachineEventAsync("hide");
        }

        /// <summary>
        /// Fills the header and the extra-pick counter from the current board model. Each call
        /// overwrites both texts.
        /// </summary>
        private void InitBoardHeader()
        {
            // A positive coins reward fills the coins template with the amount. Zero or a negative
            // value falls back to the blast template unchanged.
            string headerTxt = _featureModel.BoardInfoModel.CoinsRewardAmount > 0
                ? string.Format(AmountTxtCoinsText, _featureModel.BoardInfoModel.CoinsRewardAmount.ToCommaSeparatedString())
                : AmountTxtBlastText;
            _amountTxt.TextLineRenderer.Text = headerTxt;

            // This is the counter value that DecreaseExtraPicksCounter later parses back.
            _extraPickRevard.TextLineRenderer.Text = _featureModel.BoardInfoModel.ExtraPicksAmount.ToString();
        }

        /// <summary>
        /// Loads each cover group's texture, then shows and wires every still-hidden cell listed
        /// for that group and hides the rest of its listed cells. Cells listed in no cover group
        /// keep their current visibility.
        /// </summary>
        private void InitItems()
        {
            // Draw-order step for the first group. Each later group gets DrawOrderDelta more, so
            // its cells draw above the groups before it.
            int depth = CoinsCountingStartValue;
            foreach (var cover in _featureModel.AssetsModel.CoverParametersList.covers)
            {
                // A missing image asset for any cover aborts setup and closes the popup. Cells
                // already set up by earlier groups remain as they are.
                if (!_featureModel.AssetsModel.ImageAssets.ContainsKey(cover.coverName))
                {
                    Log.Error(LogCategory.Feature, "Blast Game: Assets initialization failed - coverName is absent");
                    DoClose(Unit.Nothing);
                    return;
                }

                // Decodes the raw image asset into a texture through the platform image provider.
                Image texture = TextureReader.ReadTexture(_featureModel.AssetsModel.ImageAssets[cover.coverName], Game.Platform.GetMediaProvider(typeof(IImageProvider)) as IImageProvider, Game.Platform);
                // A texture that fails to load stops setup without closing the popup, leaving
                // later cover groups unprocessed.
                if (texture == null)
                {
                    Log.Error(LogCategory.Feature, "Blast Game: Cover image initialization failed - texture is null");
                    return;
                }
                
                // One sprite sheet is shared by every cell cover in this group.
                SpriteFrameSheet spriteFrameSheet = SpriteFrameSheet.Create(texture);

                foreach (var position in cover.positions)
                {
                    // The first board item with this position decides the cell. A position with no
                    // item is hidden in the else branch.
                    PickGameItemInfoModel pickItem = _featureModel.BoardInfoModel.Items.FirstOrDefault(x => x.Position == position);
                    // Only cells whose item is still Hidden get a cover and a click handler. Items
                    // already revealed on this board are hidden.
                    if (pickItem != null && pickItem.Type == PickGameItemType.Hidden)
                    {
                        // Nodes are reused across boards, so without this flag each InitItems call
                        // would add another handler and one click would raise ItemClicked several
                        // times.
                        if (!_itemClickSubscribed[position])
                        {
                            // The lambda captures this iteration's position, so a click reports
                            // that cell's own index.
                            _itemsMap[position].Clicked += () => ItemClicked.Invoke(position);
                            _itemClickSubscribed[position] = true;
                        }
                        _itemsMap[position].Visible = true;
                        // Each visible cell gets its own cover node that draws from the shared
                        // sheet.
                        WebImageNode itemCover = new WebImageNode(Game, _webImageLoader, true);
                        itemCover.SpriteFrameSheetReference = spriteFrameSheet;
                        // Adds to the current DrawOrder rather than setting it. After
                        // ClearItemsMap has set 100, a cell in the first group ends at 200 and one
                        // in the second group at 250.
                        _itemsMap[position].DrawOrder += depth;
                        // Cover nodes pile up inside "coverImage" until ClearItemsMap disposes
                        // them.
                        _itemsMap[position].FindById<ContainerNode>("coverImage").AddChild(itemCover);
                    }
                    else
                    {
                        _itemsMap[position].Visible = false;
                    }
                }

                // Moves the step on by DrawOrderDelta: 100 for the first group, 150 for the
                // second, 200 for the third.
                depth += DrawOrderDelta;
            }
        }

        /// <summary>
        /// Plays the extra-pick animation behind an invisible touch-catching fade, then decreases
        /// the displayed counter once the "start" transition completes. A release during playback
        /// posts "hide" through OnFadeTouchOnExtraPickAnimation.
        /// </summary>
        public async Task ActivateExtraPick()
        {
            // Coefficient 0 gives no visible dimming. The fade only exists to block touches to the
            // cells and to trigger the hide handler.
            InitFadeWithTouchEvent(FadeCoefficientForInvisibleFade , OnFadeTouchOnExtraPickAnimation);
            await _extraPickAnimation.PostStateMachineEventAsync("start");
            DecreaseExtraPicksCounter();
            // Turns off the fade created above. The node itself stays in the scene.
            _fadeNode.FadeEnabled = false;
        }

        /// <summary>
        /// Stores the color for the later ShowJackpotSymbol call and tints the cell's jackpot icon.
        /// An unknown color or an out-of-range position skips the tint, but the color is stored
        /// either way.
        /// </summary>
        public void PrepareJackpotSymbol(int itemPosition, string colorState)
        {
            _colorState = colorState;
            // Only the upper bound is checked, so a negative position would throw at the indexing
            // below.
            if (!_colorStates.ContainsKey(_colorState) || itemPosition >= _itemsMap.Length)
            {
                return;
            }

            // Looked up by id on every call, so a cell without an "itemJpIcon" child is skipped
            // rather than throwing.
            ControlNode itemJpIcon = _itemsMap[itemPosition].FindById<ControlNode>("itemJpIcon");
            if (itemJpIcon == null)
            {
                return;
            }

            // For example, PrepareJackpotSymbol(7, "violet") posts "violetItem" to cell 7's icon.
            itemJpIcon.PostStateMachineEvent(_colorStates[_colorState]);
        }

        /// <summary>
        /// The empty override means a back press runs no code in this popup.
        /// </summary>
        protected override void OnBackButton()
        {
            
        }

        /// <summary>
        /// Decreases the counter stored in the extra-pick text by one. For example, "3" becomes
        /// "2".
        /// </summary>
        private void DecreaseExtraPicksCounter()
        {
            int currentPicksAmount;
            // TryParse leaves 0 when the text is not a number, so such text becomes "-1" on the
            // next line.
            int.TryParse(_extraPickRevard.TextLineRenderer.Text, out currentPicksAmount);
            _extraPickRevard.TextLineRenderer.Text = (currentPicksAmount - 1).ToString();
        }

        /// <summary>
        /// Shows the extra-pick icon in two places from one stream, then lifts the extra-pick
        /// animation above the highest cell.
        /// </summary>
        private void InitExtraPickAnimation(Stream stream)
        {
            SetImageNodeByAssetName(stream, _extraPickContainer);
            SetImageNodeByAssetName(stream, _extraPickIndication);
            // Uses the cell draw orders that hold when this handler runs. For example, with the
            // highest cell at 250 the animation gets 300.
            _extraPickAnimation.DrawOrder = _itemsMap.Max(x => x.DrawOrder) + DrawOrderDelta;
        }

        /// <summary>
        /// Shows the boards already finished, not counting the current one. For example, board 3 of
        /// 10 gives 2, a bar value of 0.2 and the text "2/10".
        /// </summary>
        private void InitBoardsProgressMeter()
        {
            int current = _featureModel.BoardInfoModel.CurrentBoardPosition - 1;
            _progress.Numeric.SetValues(0, 0, 1);
            // The float cast avoids integer division, which would turn every value below the total
            // into 0. A total of 0 gives Infinity or NaN instead of an exception.
            _progress.Numeric.Value = current / (float) _featureModel.BoardInfoModel.TotalBoardsAmount;
            SetBoardsNumber(current);
        }

        /// <summary>
        /// Writes the "done/total" text, always using the total from the current model.
        /// </summary>
        private void SetBoardsNumber(int current)
        {
            _boardNumber.TextLineRenderer.Text = current + "/" + _featureModel.BoardInfoModel.TotalBoardsAmount;
        }

        /// <summary>
        /// Adds the saved grand-win image to the picked cell, then returns the task of its
        /// "winGrand" transition.
        /// </summary>
        private Task ShowGrandWin(int itemPosition)
        {
            // Each grand win on a cell adds one more image node. ClearItemsMap clears only
            // "coverImage", so these nodes are not removed between boards.
            SetImageNodeByAssetName(_grandWinIconStream, _itemsMap[itemPosition].FindById<ContainerNode>("grandWinImage"));
            return _itemsMap[itemPosition].PostStateMachineEventAsync("winGrand");
        }

        /// <summary>
        /// Plays the cell's jackpot animation, then the big icon for the stored color, and starts
        /// the icon's per-frame flight while its "scale" state runs. The returned task ends with
        /// "scale", not when the flight finishes.
        /// </summary>
        private async Task ShowJackpotSymbol(int itemPosition)
        {
            // Returns without any animation when the position is too large or no color has been
            // stored by PrepareJackpotSymbol.
            if (itemPosition >= _itemsMap.Length || !_bigIcons.ContainsKey(_colorState))
            {
                return;
            }

            await _itemsMap[itemPosition].PostStateMachineEventAsync("itemJP");

            // The chosen icon becomes the flying particle, and its offset is reset so the flight
            // starts from its own origin.
            ControlNode icon = _bigIcons[_colorState];
            _flyingParticle = icon;
            _flyingParticle.TransformModel.Position = Vector2D.Zero;
            SoundJP_SoundOn();
            await icon.PostStateMachineEventAsync("animIcon");
            // The per-frame handler is added only after "animIcon" has finished, so the flight
            // overlaps only the "scale" state.
            FramePulse.FramePulsate += TrackParticlesFlight;
            await icon.PostStateMachineEventAsync("scale");
        }
        
        /// <summary>
        /// Wraps the stream in a new image node and adds it to the container. Existing children are
        /// kept, so repeated calls stack images in the same node.
        /// </summary>
        private void SetImageNodeByAssetName(Stream stream, ContainerNode node)
        {
            ImageStreamNode imageStreamNode = new ImageStreamNode(Game);
            imageStreamNode.SetStream(stream);
            node.AddChild(imageStreamNode);
        }

        /// <summary>
        /// Lists the cells in numeric order, which is what makes a model position usable as an
        /// _itemsMap index.
        /// </summary>
        private void InitItemsMap()
        {
            _itemsMap = new[]
            {
                _item0, _item1, _item2, _item3, 
                _item4, _item5, _item6, _item7, 
                _item8, _item9, _item10, _item11, 
                _item12, _item13, _item14, _item15, 
                _item16, _item17, _item18, _item19, 
                _item20, _item21, _item22, _item23, 
                _item24, _item25, _item26, _item27, 
                _item28, _item29, _item30, _item31, 
                _item32, _item33, _item34, _item35, 
                _item36, _item37, _item38, _item39, 
                _item40, _item41, _item42, _item43
            };
            // Sized from the map, so it always has one flag per cell.
            _itemClickSubscribed = new bool[_itemsMap.Length];
        }

        /// <summary>
        /// Animates the meter using the board that just ended, then, unless that board was the last
        /// one, switches to the given model and rebuilds the grid and title. On the last board the
        /// model and grid stay as they are.
        /// </summary>
        public async Task ShowNextBoardPreview(BlastGameFeatureModel boardInfo)
        {
            // Runs before the model swap, so the progress target and board number still come from
            // the finished board.
            await ShowBoardsMeterAnimation();

            // This checks the model being replaced, not the incoming one.
            if (!_featureModel.BoardInfoModel.IsLastBoard)
            {
                _featureModel = boardInfo;
                // Waits for every cell to return to "up" and lose its cover before new covers are
                // added.
                await ClearItemsMap(); 
                InitItems();
                // The header is refreshed here instead of by InitBoardHeader, so the extra-pick
                // counter keeps its current text.
                await UpdateBoardTitle();
            }
        }

        /// <summary>
        /// Animates the coins amount when the new board has a coins reward; otherwise it shows the
        /// blast template at once.
        /// </summary>
        private async Task UpdateBoardTitle()
        {
            if (_featureModel.BoardInfoModel.CoinsRewardAmount > 0)
            {
                await ShowCoinsAmountIncreasingAnimation();
            }
            else
            {
                _amountTxt.TextLineRenderer.Text = AmountTxtBlastText;
            }
        }

        /// <summary>
        /// Plays the amount sound, then counts the header from 100 to the reward over
        /// CoinsCountingAnimationDuration, formatting each step with the coins template. A reward
        /// below 100 makes the count run downward.
        /// </summary>
        private async Task ShowCoinsAmountIncreasingAnimation()
        {
            SoundAmount_PlaySound();
            // The Animator is built on the popup's FramePulse and disposed once the interpolation
            // task completes.
            using (Animator animator = new Animator(FramePulse))
            {
                await animator.LinearInterpolationAsync(CoinsCountingAnimationDuration,
                                                    CoinsCountingStartValue, 
                                                    (long) _featureModel.BoardInfoModel.CoinsRewardAmount,
                                                    reward => { _amountTxt.TextLineRenderer.Text = string.Format(AmountTxtCoinsText, reward.ToCommaSeparatedString()); });
            }
        }

        /// <summary>
        /// Resets every cell for a new board, one at a time. Each "up" transition is awaited before
        /// the next cell starts, so the total time is the sum of all 44 transitions.
        /// </summary>
        private async Task ClearItemsMap()
        {
            foreach (var node in _itemsMap)
            {
                await node.PostStateMachineEventAsync("up");
                // Sets rather than adds, so InitItems then adds its group step starting from 100.
                node.DrawOrder = CoinsCountingStartValue;
                // Re-enables input that ShowPickResult blocked on picked cells.
                node.BlockEvents = false;
                // Disposes the cover nodes InitItems added. The cell's visibility is not touched
                // here; InitItems sets it again for listed positions.
                node.FindById<ContainerNode>("coverImage").RemoveAllChildren(ComponentRemoveMode.DisposeRemoved);
            }
        }

        /// <summary>
        /// Dims the board, starts the bar animation without waiting for it, and waits only for the
        /// progressive animation state before turning the fade off.
        /// </summary>
        private async Task ShowBoardsMeterAnimation()
        {
            ShowFadeForBoardMeterAnimation();
            // Not awaited, so the bar fills while the progressive animation plays, and it may
            // still be running when this method returns.
            StartProgressBarAnimation();
            await _progressiveAnimation.PostStateMachineEventAsync("animation");
            // Disables the fade created for this animation. The meter keeps the raised DrawOrder
            // it was given.
            _fadeNode.FadeEnabled = false;
        }
        
        /// <summary>
        /// Animates the bar from its current value to the share of boards including the current
        /// one. For example, board 3 of 10 goes from 0.2 to 0.3.
        /// </summary>
        private void StartProgressBarAnimation()
        {
            AbstractAction animateProgressAction = ActionHelpers.GetAnimateProgressBarValueAction(_progress, _progress.Numeric.Value, _featureModel.BoardInfoModel.CurrentBoardPosition / (float) _featureModel.BoardInfoModel.TotalBoardsAmount, BoardsMeterAnimationDuration);
            ActionHelpers.StartActionAsync(_progress, animateProgressAction);
        }

        /// <summary>
        /// Updates the board number when the progressive animation raises "increaseBoardNumber".
        /// For example, on board 3 of 10 the text changes from "2/10" to "3/10".
        /// </summary>
        private void SetupIncreaseBoardsNumberEvent()
        {
            // The lambda reads _featureModel when the event fires, so SetData must have run by
            // then, and the text follows the model current at that moment.
            EventFilterByEventName eventFilter = new EventFilterByEventName("increaseBoardNumber", () => SetBoardsNumber(_featureModel.BoardInfoModel.CurrentBoardPosition));
            _progressiveAnimation.EventFilters.Add(eventFilter);
        }

        /// <summary>
        /// Per-frame step of the jackpot flight: it moves the icon until the summed frame time
        /// reaches the total duration, then unsubscribes and resets the icon.
        /// </summary>
        private void TrackParticlesFlight(float frameTime)
        {
            _particlesFlyElapsedTime += frameTime;
            if (_particlesFlyElapsedTime < ParticlesFlyTotalDuration)
            {
                // For example, with 150 of 375 elapsed the icon is 40% of the way along.
                _flyingParticle.TransformModel.Position = GetFlyParticlesCurrentPosition();
            }
            else
            {
                // Unsubscribing here ends the flight. Without it the handler would keep resetting
                // the icon on every later frame.
                FramePulse.FramePulsate -= TrackParticlesFlight;
                _flyingParticle.TransformModel.Position = Vector2D.Zero;
                // Returns the big icon to its "default" state once it is back at its origin.
                _flyingParticle.StateMachine.SendEvent(new ParamEvent<string>("default"));
                // Resetting the elapsed time lets the next ShowJackpotSymbol flight start from
                // zero.
                _particlesFlyElapsedTime = 0.0f;
            }
        }

        /// <summary>
        /// Returns the icon's offset from its origin as the start-to-destination displacement
        /// scaled by the elapsed share. For example, a displacement of (200, -100) at factor 0.4
        /// gives (80, -40).
        /// </summary>
        private Vector2D GetFlyParticlesCurrentPosition()
        {
            // Stays below 1 while the flight runs, because TrackParticlesFlight calls this only
            // while elapsed time is less than the total.
            float factor = _particlesFlyElapsedTime / ParticlesFlyTotalDuration;

            // The start point is subtracted, so the result is relative to the icon's origin and
            // not an absolute position.
            float x = (_destinationParticlesPosition.X - _initialParticlesWorldPosition.X) * factor;
            float y = (_destinationParticlesPosition.Y - _initialParticlesWorldPosition.Y) * factor;
            return new Vector2D(x, y);
        }

        /// <summary>
        /// Read from the scene text each time, so a text change in the scene is picked up without
        /// code changes.
        /// </summary>
        public string AmountTxtBlastText
        {
            get { return this._amountTxt_blast.GetVisualText(); }
        }

        /// <summary>
        /// The coins header pattern, read from the scene each time it is used.
        /// </summary>
        public string AmountTxtCoinsText
        {
            get { return this._amountTxt_coins.GetVisualText(); }
        }


        /// <summary>
        /// Only a manual switch back: no shown method here posts "JPOff".
        /// </summary>
        public void ItemGridStates_JPOff()
        {
            _itemGridStates.PostStateMachineEvent("JPOff");
        }

        /// <summary>
        /// SetJackpotMode posts this before choosing the holder layout.
        /// </summary>
        public void ItemGridStates_JPOn()
        {
            _itemGridStates.PostStateMachineEvent("JPOn");
        }

        /// <summary>
        /// _item4 is entry 4 of _itemsMap, the cell for pick position 4. "up" is the event
        /// ClearItemsMap awaits, but this call does not wait and leaves DrawOrder, BlockEvents and
        /// the cover image unchanged.
        /// </summary>
        public void Item4_Up()
        {
            _item4.PostStateMachineEvent("up");
        }

        public void Item4_WinSmall()
        {
            _item4.PostStateMachineEvent("winSmall");
        }

        public void Item4_WinGems()
        {
            _item4.PostStateMachineEvent("winGems");
        }

        public void Item4_WinCards()
        {
            _item4.PostStateMachineEvent("winCards");
        }

        public void Item4_WinGrand()
        {
            _item4.PostStateMachineEvent("winGrand");
        }

        public void Item4_ItemJP()
        {
            _item4.PostStateMachineEvent("itemJP");
        }

        public void Item4_Lose()
        {
            _item4.PostStateMachineEvent("lose");
        }

        public void Item4_Default()
        {
            _item4.PostStateMachineEvent("default");
        }

        /// <summary>
        /// "blueItem" is the value _colorStates gives for "blue". This has the same visible effect
        /// on cell 4 as PrepareJackpotSymbol(4, "blue"), except that _colorState stays unchanged,
        /// so ShowJackpotSymbol's choice of big icon is unaffected.
        /// </summary>
        public void Item4itemJpIcon_BlueItem()
        {
            _item4itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item4itemJpIcon_GreenItem()
        {
            _item4itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item4itemJpIcon_VioletItem()
        {
            _item4itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item4itemJpIcon_RedItem()
        {
            _item4itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item5_Up()
        {
            _item5.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Posts the same event as the SmallReward branch of ShowPickResult for position 5, but
        /// without setting BlockEvents first, so the cell keeps raising clicks if InitItems wired
        /// it.
        /// </summary>
        public void Item5_WinSmall()
        {
            _item5.PostStateMachineEvent("winSmall");
        }

        public void Item5_WinGems()
        {
            _item5.PostStateMachineEvent("winGems");
        }

        public void Item5_WinCards()
        {
            _item5.PostStateMachineEvent("winCards");
        }

        public void Item5_WinGrand()
        {
            _item5.PostStateMachineEvent("winGrand");
        }

        public void Item5_ItemJP()
        {
            _item5.PostStateMachineEvent("itemJP");
        }

        public void Item5_Lose()
        {
            _item5.PostStateMachineEvent("lose");
        }

        public void Item5_Default()
        {
            _item5.PostStateMachineEvent("default");
        }

        public void Item5itemJpIcon_BlueItem()
        {
            _item5itemJpIcon.PostStateMachineEvent("blueItem");
        }

        /// <summary>
        /// Uses the icon field cached in InitializeComponents. PrepareJackpotSymbol looks up the
        /// same "itemJpIcon" child by id and skips a null result, whereas this call depends on the
        /// field having been found.
        /// </summary>
        public void Item5itemJpIcon_GreenItem()
        {
            _item5itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item5itemJpIcon_VioletItem()
        {
            _item5itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item5itemJpIcon_RedItem()
        {
            _item5itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item6_Up()
        {
            _item6.PostStateMachineEvent("up");
        }

        public void Item6_WinSmall()
        {
            _item6.PostStateMachineEvent("winSmall");
        }

        /// <summary>
        /// Same event as the FreeGems branch of ShowPickResult for cell 6. That branch returns the
        /// posting task so callers can await the animation, while this wrapper returns nothing to
        /// await.
        /// </summary>
        public void Item6_WinGems()
        {
            _item6.PostStateMachineEvent("winGems");
        }

        public void Item6_WinCards()
        {
            _item6.PostStateMachineEvent("winCards");
        }

        public void Item6_WinGrand()
        {
            _item6.PostStateMachineEvent("winGrand");
        }

        public void Item6_ItemJP()
        {
            _item6.PostStateMachineEvent("itemJP");
        }

        public void Item6_Lose()
        {
            _item6.PostStateMachineEvent("lose");
        }

        public void Item6_Default()
        {
            _item6.PostStateMachineEvent("default");
        }

        public void Item6itemJpIcon_BlueItem()
        {
            _item6itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item6itemJpIcon_GreenItem()
        {
            _item6itemJpIcon.PostStateMachineEvent("greenItem");
        }

        /// <summary>
        /// "violetItem" is the event mapped from the "violet" key. The matching big icon is
        /// _violetBigIcon, which ShowJackpotSymbol animates only after PrepareJackpotSymbol has
        /// stored "violet".
        /// </summary>
        public void Item6itemJpIcon_VioletItem()
        {
            _item6itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item6itemJpIcon_RedItem()
        {
            _item6itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item7_Up()
        {
            _item7.PostStateMachineEvent("up");
        }

        public void Item7_WinSmall()
        {
            _item7.PostStateMachineEvent("winSmall");
        }

        public void Item7_WinGems()
        {
            _item7.PostStateMachineEvent("winGems");
        }

        /// <summary>
        /// Same event as the FreeCards branch of ShowPickResult for cell 7, posted without waiting
        /// for the transition.
        /// </summary>
        public void Item7_WinCards()
        {
            _item7.PostStateMachineEvent("winCards");
        }

        public void Item7_WinGrand()
        {
            _item7.PostStateMachineEvent("winGrand");
        }

        public void Item7_ItemJP()
        {
            _item7.PostStateMachineEvent("itemJP");
        }

        public void Item7_Lose()
        {
            _item7.PostStateMachineEvent("lose");
        }

        public void Item7_Default()
        {
            _item7.PostStateMachineEvent("default");
        }

        public void Item7itemJpIcon_BlueItem()
        {
            _item7itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item7itemJpIcon_GreenItem()
        {
            _item7itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item7itemJpIcon_VioletItem()
        {
            _item7itemJpIcon.PostStateMachineEvent("violetItem");
        }

        /// <summary>
        /// The red tint for cell 7. The only route to it from a color key is the lowercase "red"
        /// entry in _colorStates.
        /// </summary>
        public void Item7itemJpIcon_RedItem()
        {
            _item7itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// _item0 comes first in _itemsMap even though its field is declared after _item4 to
        /// _item7, so position 0 refers to this cell.
        /// </summary>
        public void Item0_Up()
        {
            _item0.PostStateMachineEvent("up");
        }

        public void Item0_WinSmall()
        {
            _item0.PostStateMachineEvent("winSmall");
        }

        public void Item0_WinGems()
        {
            _item0.PostStateMachineEvent("winGems");
        }

        public void Item0_WinCards()
        {
            _item0.PostStateMachineEvent("winCards");
        }

        /// <summary>
        /// Plays the grand-win state on cell 0 without adding the saved grand-win image, unlike
        /// ShowGrandWin, so only what the scene itself holds in "grandWinImage" is shown.
        /// </summary>
        public void Item0_WinGrand()
        {
            _item0.PostStateMachineEvent("winGrand");
        }

        public void Item0_ItemJP()
        {
            _item0.PostStateMachineEvent("itemJP");
        }

        public void Item0_Lose()
        {
            _item0.PostStateMachineEvent("lose");
        }

        public void Item0_Default()
        {
            _item0.PostStateMachineEvent("default");
        }

        public void Item0itemJpIcon_BlueItem()
        {
            _item0itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item0itemJpIcon_GreenItem()
        {
            _item0itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item0itemJpIcon_VioletItem()
        {
            _item0itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item0itemJpIcon_RedItem()
        {
            _item0itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item1_Up()
        {
            _item1.PostStateMachineEvent("up");
        }

        public void Item1_WinSmall()
        {
            _item1.PostStateMachineEvent("winSmall");
        }

        public void Item1_WinGems()
        {
            _item1.PostStateMachineEvent("winGems");
        }

        public void Item1_WinCards()
        {
            _item1.PostStateMachineEvent("winCards");
        }

        public void Item1_WinGrand()
        {
            _item1.PostStateMachineEvent("winGrand");
        }

        /// <summary>
        /// ShowJackpotSymbol awaits this event on the picked cell before it touches the big icon.
        /// Posting it here plays only the cell part, with no icon animation, sound or flight.
        /// </summary>
        public void Item1_ItemJP()
        {
            _item1.PostStateMachineEvent("itemJP");
        }

        /// <summary>
        /// The state ShowPickResult chooses for an EmptySpace pick on position 1.
        /// </summary>
        public void Item1_Lose()
        {
            _item1.PostStateMachineEvent("lose");
        }

        public void Item1_Default()
        {
            _item1.PostStateMachineEvent("default");
        }

        public void Item1itemJpIcon_BlueItem()
        {
            _item1itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item1itemJpIcon_GreenItem()
        {
            _item1itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item1itemJpIcon_VioletItem()
        {
            _item1itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item1itemJpIcon_RedItem()
        {
            _item1itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item2_Up()
        {
            _item2.PostStateMachineEvent("up");
        }

        public void Item2_WinSmall()
        {
            _item2.PostStateMachineEvent("winSmall");
        }

        public void Item2_WinGems()
        {
            _item2.PostStateMachineEvent("winGems");
        }

        public void Item2_WinCards()
        {
            _item2.PostStateMachineEvent("winCards");
        }

        public void Item2_WinGrand()
        {
            _item2.PostStateMachineEvent("winGrand");
        }

        public void Item2_ItemJP()
        {
            _item2.PostStateMachineEvent("itemJP");
        }

        public void Item2_Lose()
        {
            _item2.PostStateMachineEvent("lose");
        }

        /// <summary>
        /// No other shown method posts "default" to a grid cell. TrackParticlesFlight sends
        /// "default" only to the flying big icon.
        /// </summary>
        public void Item2_Default()
        {
            _item2.PostStateMachineEvent("default");
        }

        public void Item2itemJpIcon_BlueItem()
        {
            _item2itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item2itemJpIcon_GreenItem()
        {
            _item2itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item2itemJpIcon_VioletItem()
        {
            _item2itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item2itemJpIcon_RedItem()
        {
            _item2itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// Visibility is not changed here, so posting to a cell that InitItems hid has no visible
        /// result until the cell is shown again.
        /// </summary>
        public void Item3_Up()
        {
            _item3.PostStateMachineEvent("up");
        }

        public void Item3_WinSmall()
        {
            _item3.PostStateMachineEvent("winSmall");
        }

        public void Item3_WinGems()
        {
            _item3.PostStateMachineEvent("winGems");
        }

        public void Item3_WinCards()
        {
            _item3.PostStateMachineEvent("winCards");
        }

        public void Item3_WinGrand()
        {
            _item3.PostStateMachineEvent("winGrand");
        }

        public void Item3_ItemJP()
        {
            _item3.PostStateMachineEvent("itemJP");
        }

        public void Item3_Lose()
        {
            _item3.PostStateMachineEvent("lose");
        }

        public void Item3_Default()
        {
            _item3.PostStateMachineEvent("default");
        }

        public void Item3itemJpIcon_BlueItem()
        {
            _item3itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item3itemJpIcon_GreenItem()
        {
            _item3itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item3itemJpIcon_VioletItem()
        {
            _item3itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item3itemJpIcon_RedItem()
        {
            _item3itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// Cell 12 raises ItemClicked only through the handler InitItems attaches. Posting state
        /// events here never triggers a click.
        /// </summary>
        public void Item12_Up()
        {
            _item12.PostStateMachineEvent("up");
        }

        public void Item12_WinSmall()
        {
            _item12.PostStateMachineEvent("winSmall");
        }

        public void Item12_WinGems()
        {
            _item12.PostStateMachineEvent("winGems");
        }

        public void Item12_WinCards()
        {
            _item12.PostStateMachineEvent("winCards");
        }

        public void Item12_WinGrand()
        {
            _item12.PostStateMachineEvent("winGrand");
        }

        public void Item12_ItemJP()
        {
            _item12.PostStateMachineEvent("itemJP");
        }

        public void Item12_Lose()
        {
            _item12.PostStateMachineEvent("lose");
        }

        public void Item12_Default()
        {
            _item12.PostStateMachineEvent("default");
        }

        public void Item12itemJpIcon_BlueItem()
        {
            _item12itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item12itemJpIcon_GreenItem()
        {
            _item12itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item12itemJpIcon_VioletItem()
        {
            _item12itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item12itemJpIcon_RedItem()
        {
            _item12itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item13_Up()
        {
            _item13.PostStateMachineEvent("up");
        }

        public void Item13_WinSmall()
        {
            _item13.PostStateMachineEvent("winSmall");
        }

        public void Item13_WinGems()
        {
            _item13.PostStateMachineEvent("winGems");
        }

        public void Item13_WinCards()
        {
            _item13.PostStateMachineEvent("winCards");
        }

        /// <summary>
        /// ShowGrandWin posts this same event after it has added an image node. This wrapper adds
        /// no node, so repeated calls do not stack images in the cell.
        /// </summary>
        public void Item13_WinGrand()
        {
            _item13.PostStateMachineEvent("winGrand");
        }

        public void Item13_ItemJP()
        {
            _item13.PostStateMachineEvent("itemJP");
        }

        public void Item13_Lose()
        {
            _item13.PostStateMachineEvent("lose");
        }

        public void Item13_Default()
        {
            _item13.PostStateMachineEvent("default");
        }

        public void Item13itemJpIcon_BlueItem()
        {
            _item13itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item13itemJpIcon_GreenItem()
        {
            _item13itemJpIcon.PostStateMachineEvent("greenItem");
        }

        /// <summary>
        /// Tints cell 13's jackpot icon violet without checking the color table, since the event
        /// name is fixed.
        /// </summary>
        public void Item13itemJpIcon_VioletItem()
        {
            _item13itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item13itemJpIcon_RedItem()
        {
            _item13itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item14_Up()
        {
            _item14.PostStateMachineEvent("up");
        }

        public void Item14_WinSmall()
        {
            _item14.PostStateMachineEvent("winSmall");
        }

        public void Item14_WinGems()
        {
            _item14.PostStateMachineEvent("winGems");
        }

        public void Item14_WinCards()
        {
            _item14.PostStateMachineEvent("winCards");
        }

        public void Item14_WinGrand()
        {
            _item14.PostStateMachineEvent("winGrand");
        }

        public void Item14_ItemJP()
        {
            _item14.PostStateMachineEvent("itemJP");
        }

        /// <summary>
        /// Unlike the EmptySpace path in ShowPickResult, this leaves cell 14 clickable, because
        /// BlockEvents is not set.
        /// </summary>
        public void Item14_Lose()
        {
            _item14.PostStateMachineEvent("lose");
        }

        public void Item14_Default()
        {
            _item14.PostStateMachineEvent("default");
        }

        public void Item14itemJpIcon_BlueItem()
        {
            _item14itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item14itemJpIcon_GreenItem()
        {
            _item14itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item14itemJpIcon_VioletItem()
        {
            _item14itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item14itemJpIcon_RedItem()
        {
            _item14itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item15_Up()
        {
            _item15.PostStateMachineEvent("up");
        }

        public void Item15_WinSmall()
        {
            _item15.PostStateMachineEvent("winSmall");
        }

        public void Item15_WinGems()
        {
            _item15.PostStateMachineEvent("winGems");
        }

        public void Item15_WinCards()
        {
            _item15.PostStateMachineEvent("winCards");
        }

        public void Item15_WinGrand()
        {
            _item15.PostStateMachineEvent("winGrand");
        }

        public void Item15_ItemJP()
        {
            _item15.PostStateMachineEvent("itemJP");
        }

        public void Item15_Lose()
        {
            _item15.PostStateMachineEvent("lose");
        }

        public void Item15_Default()
        {
            _item15.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Directly posts the value that PrepareJackpotSymbol derives from "blue", for cell 15.
        /// </summary>
        public void Item15itemJpIcon_BlueItem()
        {
            _item15itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item15itemJpIcon_GreenItem()
        {
            _item15itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item15itemJpIcon_VioletItem()
        {
            _item15itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item15itemJpIcon_RedItem()
        {
            _item15itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// After ClearItemsMap has awaited "up" on cell 20 it also disposes the cover nodes.
        /// Posting "up" here keeps the cover in place.
        /// </summary>
        public void Item20_Up()
        {
            _item20.PostStateMachineEvent("up");
        }

        public void Item20_WinSmall()
        {
            _item20.PostStateMachineEvent("winSmall");
        }

        public void Item20_WinGems()
        {
            _item20.PostStateMachineEvent("winGems");
        }

        public void Item20_WinCards()
        {
            _item20.PostStateMachineEvent("winCards");
        }

        public void Item20_WinGrand()
        {
            _item20.PostStateMachineEvent("winGrand");
        }

        public void Item20_ItemJP()
        {
            _item20.PostStateMachineEvent("itemJP");
        }

        public void Item20_Lose()
        {
            _item20.PostStateMachineEvent("lose");
        }

        public void Item20_Default()
        {
            _item20.PostStateMachineEvent("default");
        }

        public void Item20itemJpIcon_BlueItem()
        {
            _item20itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item20itemJpIcon_GreenItem()
        {
            _item20itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item20itemJpIcon_VioletItem()
        {
            _item20itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item20itemJpIcon_RedItem()
        {
            _item20itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item21_Up()
        {
            _item21.PostStateMachineEvent("up");
        }

        public void Item21_WinSmall()
        {
            _item21.PostStateMachineEvent("winSmall");
        }

        public void Item21_WinGems()
        {
            _item21.PostStateMachineEvent("winGems");
        }

        public void Item21_WinCards()
        {
            _item21.PostStateMachineEvent("winCards");
        }

        public void Item21_WinGrand()
        {
            _item21.PostStateMachineEvent("winGrand");
        }

        /// <summary>
        /// The cell-level jackpot reveal for position 21. The item event and the big icon's
        /// "animIcon" are separate state machines, so they can be posted independently.
        /// </summary>
        public void Item21_ItemJP()
        {
            _item21.PostStateMachineEvent("itemJP");
        }

        public void Item21_Lose()
        {
            _item21.PostStateMachineEvent("lose");
        }

        public void Item21_Default()
        {
            _item21.PostStateMachineEvent("default");
        }

        public void Item21itemJpIcon_BlueItem()
        {
            _item21itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item21itemJpIcon_GreenItem()
        {
            _item21itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item21itemJpIcon_VioletItem()
        {
            _item21itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item21itemJpIcon_RedItem()
        {
            _item21itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item22_Up()
        {
            _item22.PostStateMachineEvent("up");
        }

        public void Item22_WinSmall()
        {
            _item22.PostStateMachineEvent("winSmall");
        }

        public void Item22_WinGems()
        {
            _item22.PostStateMachineEvent("winGems");
        }

        public void Item22_WinCards()
        {
            // The state ShowPickResult uses for FreeCards on position 22, posted here without
            // blocking input on the cell.
            _item22.PostStateMachineEvent("winCards");
        }

        public void Item22_WinGrand()
        {
            _item22.PostStateMachineEvent("winGrand");
        }

        public void Item22_ItemJP()
        {
            _item22.PostStateMachineEvent("itemJP");
        }

        public void Item22_Lose()
        {
            _item22.PostStateMachineEvent("lose");
        }

        public void Item22_Default()
        {
            _item22.PostStateMachineEvent("default");
        }

        public void Item22itemJpIcon_BlueItem()
        {
            _item22itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item22itemJpIcon_GreenItem()
        {
            _item22itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item22itemJpIcon_VioletItem()
        {
            _item22itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item22itemJpIcon_RedItem()
        {
            _item22itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item23_Up()
        {
            _item23.PostStateMachineEvent("up");
        }

        public void Item23_WinSmall()
        {
            _item23.PostStateMachineEvent("winSmall");
        }

        public void Item23_WinGems()
        {
            _item23.PostStateMachineEvent("winGems");
        }

        public void Item23_WinCards()
        {
            _item23.PostStateMachineEvent("winCards");
        }

        public void Item23_WinGrand()
        {
            _item23.PostStateMachineEvent("winGrand");
        }

        public void Item23_ItemJP()
        {
            _item23.PostStateMachineEvent("itemJP");
        }

        public void Item23_Lose()
        {
            _item23.PostStateMachineEvent("lose");
        }

        public void Item23_Default()
        {
            _item23.PostStateMachineEvent("default");
        }

        public void Item23itemJpIcon_BlueItem()
        {
            _item23itemJpIcon.PostStateMachineEvent("blueItem");
        }

        /// <summary>
        /// Cell 23's icon is resolved inside the _item23 node in InitializeComponents, so it
        /// changes only that cell's icon.
        /// </summary>
        public void Item23itemJpIcon_GreenItem()
        {
            _item23itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item23itemJpIcon_VioletItem()
        {
            _item23itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item23itemJpIcon_RedItem()
        {
            _item23itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// Cell 28's DrawOrder, raised by InitItems for its cover group, is left unchanged by this
        /// state change.
        /// </summary>
        public void Item28_Up()
        {
            _item28.PostStateMachineEvent("up");
        }

        public void Item28_WinSmall()
        {
            _item28.PostStateMachineEvent("winSmall");
        }

        public void Item28_WinGems()
        {
            _item28.PostStateMachineEvent("winGems");
        }

        public void Item28_WinCards()
        {
            _item28.PostStateMachineEvent("winCards");
        }

        public void Item28_WinGrand()
        {
            _item28.PostStateMachineEvent("winGrand");
        }

        public void Item28_ItemJP()
        {
            _item28.PostStateMachineEvent("itemJP");
        }

        public void Item28_Lose()
        {
            _item28.PostStateMachineEvent("lose");
        }

        public void Item28_Default()
        {
            _item28.PostStateMachineEvent("default");
        }

        public void Item28itemJpIcon_BlueItem()
        {
            _item28itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item28itemJpIcon_GreenItem()
        {
            _item28itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item28itemJpIcon_VioletItem()
        {
            _item28itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item28itemJpIcon_RedItem()
        {
            _item28itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item29_Up()
        {
            _item29.PostStateMachineEvent("up");
        }

        public void Item29_WinSmall()
        {
            _item29.PostStateMachineEvent("winSmall");
        }

        public void Item29_WinGems()
        {
            _item29.PostStateMachineEvent("winGems");
        }

        public void Item29_WinCards()
        {
            _item29.PostStateMachineEvent("winCards");
        }

        public void Item29_WinGrand()
        {
            // Cell 29's grand-win state. The image that ShowGrandWin adds comes from the single
            // saved stream, which this wrapper does not use.
            _item29.PostStateMachineEvent("winGrand");
        }

        public void Item29_ItemJP()
        {
            _item29.PostStateMachineEvent("itemJP");
        }

        public void Item29_Lose()
        {
            _item29.PostStateMachineEvent("lose");
        }

        public void Item29_Default()
        {
            _item29.PostStateMachineEvent("default");
        }

        public void Item29itemJpIcon_BlueItem()
        {
            _item29itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item29itemJpIcon_GreenItem()
        {
            _item29itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item29itemJpIcon_VioletItem()
        {
            _item29itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item29itemJpIcon_RedItem()
        {
            _item29itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item30_Up()
        {
            _item30.PostStateMachineEvent("up");
        }

        public void Item30_WinSmall()
        {
            _item30.PostStateMachineEvent("winSmall");
        }

        public void Item30_WinGems()
        {
            _item30.PostStateMachineEvent("winGems");
        }

        public void Item30_WinCards()
        {
            _item30.PostStateMachineEvent("winCards");
        }

        public void Item30_WinGrand()
        {
            _item30.PostStateMachineEvent("winGrand");
        }

        public void Item30_ItemJP()
        {
            _item30.PostStateMachineEvent("itemJP");
        }

        public void Item30_Lose()
        {
            // Position 30's EmptySpace state, as ShowPickResult would post it for that position.
            _item30.PostStateMachineEvent("lose");
        }

        public void Item30_Default()
        {
            _item30.PostStateMachineEvent("default");
        }

        public void Item30itemJpIcon_BlueItem()
        {
            _item30itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item30itemJpIcon_GreenItem()
        {
            _item30itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item30itemJpIcon_VioletItem()
        {
            _item30itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item30itemJpIcon_RedItem()
        {
            _item30itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item31_Up()
        {
            _item31.PostStateMachineEvent("up");
        }

        public void Item31_WinSmall()
        {
            _item31.PostStateMachineEvent("winSmall");
        }

        public void Item31_WinGems()
        {
            _item31.PostStateMachineEvent("winGems");
        }

        public void Item31_WinCards()
        {
            _item31.PostStateMachineEvent("winCards");
        }

        public void Item31_WinGrand()
        {
            _item31.PostStateMachineEvent("winGrand");
        }

        public void Item31_ItemJP()
        {
            _item31.PostStateMachineEvent("itemJP");
        }

        public void Item31_Lose()
        {
            _item31.PostStateMachineEvent("lose");
        }

        public void Item31_Default()
        {
            _item31.PostStateMachineEvent("default");
        }

        public void Item31itemJpIcon_BlueItem()
        {
            _item31itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item31itemJpIcon_GreenItem()
        {
            _item31itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item31itemJpIcon_VioletItem()
        {
            _item31itemJpIcon.PostStateMachineEvent("violetItem");
        }

        /// <summary>
        /// Red tint for cell 31, the value _colorStates gives for "red".
        /// </summary>
        public void Item31itemJpIcon_RedItem()
        {
            _item31itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item36_Up()
        {
            _item36.PostStateMachineEvent("up");
        }

        public void Item36_WinSmall()
        {
            // Cell 36's small-reward state. The card changes on screen, but the extra-pick counter
            // text is not touched.
            _item36.PostStateMachineEvent("winSmall");
        }

        public void Item36_WinGems()
        {
            _item36.PostStateMachineEvent("winGems");
        }

        public void Item36_WinCards()
        {
            _item36.PostStateMachineEvent("winCards");
        }

        public void Item36_WinGrand()
        {
            _item36.PostStateMachineEvent("winGrand");
        }

        public void Item36_ItemJP()
        {
            _item36.PostStateMachineEvent("itemJP");
        }

        public void Item36_Lose()
        {
            _item36.PostStateMachineEvent("lose");
        }

        public void Item36_Default()
        {
            _item36.PostStateMachineEvent("default");
        }

        public void Item36itemJpIcon_BlueItem()
        {
            _item36itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item36itemJpIcon_GreenItem()
        {
            _item36itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item36itemJpIcon_VioletItem()
        {
            _item36itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item36itemJpIcon_RedItem()
        {
            _item36itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item37_Up()
        {
            _item37.PostStateMachineEvent("up");
        }

        public void Item37_WinSmall()
        {
            _item37.PostStateMachineEvent("winSmall");
        }

        public void Item37_WinGems()
        {
            _item37.PostStateMachineEvent("winGems");
        }

        public void Item37_WinCards()
        {
            _item37.PostStateMachineEvent("winCards");
        }

        public void Item37_WinGrand()
        {
            _item37.PostStateMachineEvent("winGrand");
        }

        public void Item37_ItemJP()
        {
            // The cell-only part of the jackpot reveal for position 37. The flight toward the
            // destination set by SetDestionationJackpotSymbolFlyPosition is not started.
            _item37.PostStateMachineEvent("itemJP");
        }

        public void Item37_Lose()
        {
            _item37.PostStateMachineEvent("lose");
        }

        public void Item37_Default()
        {
            _item37.PostStateMachineEvent("default");
        }

        public void Item37itemJpIcon_BlueItem()
        {
            _item37itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item37itemJpIcon_GreenItem()
        {
            _item37itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item37itemJpIcon_VioletItem()
        {
            _item37itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item37itemJpIcon_RedItem()
        {
            _item37itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item38_Up()
        {
            _item38.PostStateMachineEvent("up");
        }

        public void Item38_WinSmall()
        {
            _item38.PostStateMachineEvent("winSmall");
        }

        public void Item38_WinGems()
        {
            _item38.PostStateMachineEvent("winGems");
        }

        public void Item38_WinCards()
        {
            // FreeCards state for position 38, without the awaiting that ShowPickResult's returned
            // task offers.
            _item38.PostStateMachineEvent("winCards");
        }

        public void Item38_WinGrand()
        {
            _item38.PostStateMachineEvent("winGrand");
        }

        public void Item38_ItemJP()
        {
            _item38.PostStateMachineEvent("itemJP");
        }

        public void Item38_Lose()
        {
            _item38.PostStateMachineEvent("lose");
        }

        public void Item38_Default()
        {
            _item38.PostStateMachineEvent("default");
        }

        public void Item38itemJpIcon_BlueItem()
        {
            _item38itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item38itemJpIcon_GreenItem()
        {
            _item38itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item38itemJpIcon_VioletItem()
        {
            _item38itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item38itemJpIcon_RedItem()
        {
            _item38itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// Cell 39 is entry 39 of _itemsMap. Its "up" state is what every cell is awaited into
        /// between boards.
        /// </summary>
        public void Item39_Up()
        {
            _item39.PostStateMachineEvent("up");
        }

        public void Item39_WinSmall()
        {
            _item39.PostStateMachineEvent("winSmall");
        }

        public void Item39_WinGems()
        {
            _item39.PostStateMachineEvent("winGems");
        }

        public void Item39_WinCards()
        {
            _item39.PostStateMachineEvent("winCards");
        }

        public void Item39_WinGrand()
        {
            _item39.PostStateMachineEvent("winGrand");
        }

        public void Item39_ItemJP()
        {
            _item39.PostStateMachineEvent("itemJP");
        }

        public void Item39_Lose()
        {
            _item39.PostStateMachineEvent("lose");
        }

        public void Item39_Default()
        {
            _item39.PostStateMachineEvent("default");
        }

        public void Item39itemJpIcon_BlueItem()
        {
            _item39itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item39itemJpIcon_GreenItem()
        {
            _item39itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item39itemJpIcon_VioletItem()
        {
            _item39itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item39itemJpIcon_RedItem()
        {
            _item39itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// _item8 is declared in a later group than _item12 to _item39, but InitItemsMap puts it at
        /// index 8, right after _item7.
        /// </summary>
        public void Item8_Up()
        {
            _item8.PostStateMachineEvent("up");
        }

        public void Item8_WinSmall()
        {
            _item8.PostStateMachineEvent("winSmall");
        }

        public void Item8_WinGems()
        {
            _item8.PostStateMachineEvent("winGems");
        }

        public void Item8_WinCards()
        {
            _item8.PostStateMachineEvent("winCards");
        }

        public void Item8_WinGrand()
        {
            _item8.PostStateMachineEvent("winGrand");
        }

        public void Item8_ItemJP()
        {
            _item8.PostStateMachineEvent("itemJP");
        }

        public void Item8_Lose()
        {
            _item8.PostStateMachineEvent("lose");
        }

        public void Item8_Default()
        {
            _item8.PostStateMachineEvent("default");
        }

        public void Item8itemJpIcon_BlueItem()
        {
            _item8itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item8itemJpIcon_GreenItem()
        {
            _item8itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item8itemJpIcon_VioletItem()
        {
            _item8itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item8itemJpIcon_RedItem()
        {
            _item8itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item9_Up()
        {
            _item9.PostStateMachineEvent("up");
        }

        public void Item9_WinSmall()
        {
            _item9.PostStateMachineEvent("winSmall");
        }

        public void Item9_WinGems()
        {
            // FreeGems state for cell 9, posted without setting BlockEvents first.
            _item9.PostStateMachineEvent("winGems");
        }

        public void Item9_WinCards()
        {
            _item9.PostStateMachineEvent("winCards");
        }

        public void Item9_WinGrand()
        {
            _item9.PostStateMachineEvent("winGrand");
        }

        public void Item9_ItemJP()
        {
            _item9.PostStateMachineEvent("itemJP");
        }

        public void Item9_Lose()
        {
            _item9.PostStateMachineEvent("lose");
        }

        public void Item9_Default()
        {
            _item9.PostStateMachineEvent("default");
        }

        public void Item9itemJpIcon_BlueItem()
        {
            _item9itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item9itemJpIcon_GreenItem()
        {
            _item9itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item9itemJpIcon_VioletItem()
        {
            _item9itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item9itemJpIcon_RedItem()
        {
            _item9itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item10_Up()
        {
            _item10.PostStateMachineEvent("up");
        }

        public void Item10_WinSmall()
        {
            _item10.PostStateMachineEvent("winSmall");
        }

        public void Item10_WinGems()
        {
            _item10.PostStateMachineEvent("winGems");
        }

        public void Item10_WinCards()
        {
            _item10.PostStateMachineEvent("winCards");
        }

        public void Item10_WinGrand()
        {
            _item10.PostStateMachineEvent("winGrand");
        }

        public void Item10_ItemJP()
        {
            _item10.PostStateMachineEvent("itemJP");
        }

        public void Item10_Lose()
        {
            _item10.PostStateMachineEvent("lose");
        }

        /// <summary>
        /// "default" for cell 10. No board-flow method posts this to a cell, so it only happens
        /// through this wrapper.
        /// </summary>
        public void Item10_Default()
        {
            _item10.PostStateMachineEvent("default");
        }

        public void Item10itemJpIcon_BlueItem()
        {
            _item10itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item10itemJpIcon_GreenItem()
        {
            _item10itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item10itemJpIcon_VioletItem()
        {
            _item10itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item10itemJpIcon_RedItem()
        {
            _item10itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item11_Up()
        {
            _item11.PostStateMachineEvent("up");
        }

        public void Item11_WinSmall()
        {
            _item11.PostStateMachineEvent("winSmall");
        }

        public void Item11_WinGems()
        {
            _item11.PostStateMachineEvent("winGems");
        }

        public void Item11_WinCards()
        {
            _item11.PostStateMachineEvent("winCards");
        }

        public void Item11_WinGrand()
        {
            _item11.PostStateMachineEvent("winGrand");
        }

        public void Item11_ItemJP()
        {
            _item11.PostStateMachineEvent("itemJP");
        }

        public void Item11_Lose()
        {
            _item11.PostStateMachineEvent("lose");
        }

        public void Item11_Default()
        {
            _item11.PostStateMachineEvent("default");
        }

        public void Item11itemJpIcon_BlueItem()
        {
            // Blue tint on cell 11's icon, posted directly instead of going through the
            // _colorStates table.
            _item11itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item11itemJpIcon_GreenItem()
        {
            _item11itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item11itemJpIcon_VioletItem()
        {
            _item11itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item11itemJpIcon_RedItem()
        {
            _item11itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// Cell 16's "up" state. Its cover children and click handler, if any, remain.
        /// </summary>
        public void Item16_Up()
        {
            _item16.PostStateMachineEvent("up");
        }

        public void Item16_WinSmall()
        {
            _item16.PostStateMachineEvent("winSmall");
        }

        public void Item16_WinGems()
        {
            _item16.PostStateMachineEvent("winGems");
        }

        public void Item16_WinCards()
        {
            _item16.PostStateMachineEvent("winCards");
        }

        public void Item16_WinGrand()
        {
            _item16.PostStateMachineEvent("winGrand");
        }

        public void Item16_ItemJP()
        {
            _item16.PostStateMachineEvent("itemJP");
        }

        public void Item16_Lose()
        {
            _item16.PostStateMachineEvent("lose");
        }

        public void Item16_Default()
        {
            _item16.PostStateMachineEvent("default");
        }

        public void Item16itemJpIcon_BlueItem()
        {
            _item16itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item16itemJpIcon_GreenItem()
        {
            _item16itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item16itemJpIcon_VioletItem()
        {
            _item16itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item16itemJpIcon_RedItem()
        {
            _item16itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item17_Up()
        {
            _item17.PostStateMachineEvent("up");
        }

        public void Item17_WinSmall()
        {
            _item17.PostStateMachineEvent("winSmall");
        }

        public void Item17_WinGems()
        {
            _item17.PostStateMachineEvent("winGems");
        }

        public void Item17_WinCards()
        {
            _item17.PostStateMachineEvent("winCards");
        }

        public void Item17_WinGrand()
        {
            // Cell 17's grand-win state, without the image node ShowGrandWin adds to
            // "grandWinImage".
            _item17.PostStateMachineEvent("winGrand");
        }

        public void Item17_ItemJP()
        {
            _item17.PostStateMachineEvent("itemJP");
        }

        public void Item17_Lose()
        {
            _item17.PostStateMachineEvent("lose");
        }

        public void Item17_Default()
        {
            _item17.PostStateMachineEvent("default");
        }

        public void Item17itemJpIcon_BlueItem()
        {
            _item17itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item17itemJpIcon_GreenItem()
        {
            _item17itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item17itemJpIcon_VioletItem()
        {
            _item17itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item17itemJpIcon_RedItem()
        {
            _item17itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item18_Up()
        {
            _item18.PostStateMachineEvent("up");
        }

        public void Item18_WinSmall()
        {
            _item18.PostStateMachineEvent("winSmall");
        }

        public void Item18_WinGems()
        {
            _item18.PostStateMachineEvent("winGems");
        }

        public void Item18_WinCards()
        {
            _item18.PostStateMachineEvent("winCards");
        }

        public void Item18_WinGrand()
        {
            _item18.PostStateMachineEvent("winGrand");
        }

        public void Item18_ItemJP()
        {
            _item18.PostStateMachineEvent("itemJP");
        }

        public void Item18_Lose()
        {
            // The EmptySpace state for cell 18, posted without blocking further clicks.
            _item18.PostStateMachineEvent("lose");
        }

        public void Item18_Default()
        {
            _item18.PostStateMachineEvent("default");
        }

        public void Item18itemJpIcon_BlueItem()
        {
            _item18itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item18itemJpIcon_GreenItem()
        {
            _item18itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item18itemJpIcon_VioletItem()
        {
            _item18itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item18itemJpIcon_RedItem()
        {
            _item18itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item19_Up()
        {
            _item19.PostStateMachineEvent("up");
        }

        public void Item19_WinSmall()
        {
            _item19.PostStateMachineEvent("winSmall");
        }

        public void Item19_WinGems()
        {
            _item19.PostStateMachineEvent("winGems");
        }

        public void Item19_WinCards()
        {
            _item19.PostStateMachineEvent("winCards");
        }

        public void Item19_WinGrand()
        {
            _item19.PostStateMachineEvent("winGrand");
        }

        public void Item19_ItemJP()
        {
            _item19.PostStateMachineEvent("itemJP");
        }

        public void Item19_Lose()
        {
            _item19.PostStateMachineEvent("lose");
        }

        public void Item19_Default()
        {
            _item19.PostStateMachineEvent("default");
        }

        public void Item19itemJpIcon_BlueItem()
        {
            _item19itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item19itemJpIcon_GreenItem()
        {
            _item19itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item19itemJpIcon_VioletItem()
        {
            // Violet tint for cell 19, the value that PrepareJackpotSymbol posts for "violet".
            _item19itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item19itemJpIcon_RedItem()
        {
            _item19itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// Position 24's "up" state. ClearItemsMap also resets DrawOrder to 100, which this wrapper
        /// does not.
        /// </summary>
        public void Item24_Up()
        {
            _item24.PostStateMachineEvent("up");
        }

        public void Item24_WinSmall()
        {
            _item24.PostStateMachineEvent("winSmall");
        }

        public void Item24_WinGems()
        {
            _item24.PostStateMachineEvent("winGems");
        }

        public void Item24_WinCards()
        {
            _item24.PostStateMachineEvent("winCards");
        }

        public void Item24_WinGrand()
        {
            _item24.PostStateMachineEvent("winGrand");
        }

        public void Item24_ItemJP()
        {
            _item24.PostStateMachineEvent("itemJP");
        }

        public void Item24_Lose()
        {
            _item24.PostStateMachineEvent("lose");
        }

        public void Item24_Default()
        {
            _item24.PostStateMachineEvent("default");
        }

        public void Item24itemJpIcon_BlueItem()
        {
            _item24itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item24itemJpIcon_GreenItem()
        {
            _item24itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item24itemJpIcon_VioletItem()
        {
            _item24itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item24itemJpIcon_RedItem()
        {
            _item24itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item25_Up()
        {
            _item25.PostStateMachineEvent("up");
        }

        public void Item25_WinSmall()
        {
            _item25.PostStateMachineEvent("winSmall");
        }

        public void Item25_WinGems()
        {
            _item25.PostStateMachineEvent("winGems");
        }

        public void Item25_WinCards()
        {
            _item25.PostStateMachineEvent("winCards");
        }

        public void Item25_WinGrand()
        {
            _item25.PostStateMachineEvent("winGrand");
        }

        public void Item25_ItemJP()
        {
            // Cell 25's jackpot reveal on the cell alone. The big icon chosen from _colorState is
            // not involved.
            _item25.PostStateMachineEvent("itemJP");
        }

        public void Item25_Lose()
        {
            _item25.PostStateMachineEvent("lose");
        }

        public void Item25_Default()
        {
            _item25.PostStateMachineEvent("default");
        }

        public void Item25itemJpIcon_BlueItem()
        {
            _item25itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item25itemJpIcon_GreenItem()
        {
            _item25itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item25itemJpIcon_VioletItem()
        {
            _item25itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item25itemJpIcon_RedItem()
        {
            _item25itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item26_Up()
        {
            _item26.PostStateMachineEvent("up");
        }

        public void Item26_WinSmall()
        {
            _item26.PostStateMachineEvent("winSmall");
        }

        public void Item26_WinGems()
        {
            _item26.PostStateMachineEvent("winGems");
        }

        public void Item26_WinCards()
        {
            // FreeCards state on cell 26, posted without waiting for the transition.
            _item26.PostStateMachineEvent("winCards");
        }

        public void Item26_WinGrand()
        {
            _item26.PostStateMachineEvent("winGrand");
        }

        public void Item26_ItemJP()
        {
            _item26.PostStateMachineEvent("itemJP");
        }

        public void Item26_Lose()
        {
            _item26.PostStateMachineEvent("lose");
        }

        public void Item26_Default()
        {
            _item26.PostStateMachineEvent("default");
        }

        public void Item26itemJpIcon_BlueItem()
        {
            _item26itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item26itemJpIcon_GreenItem()
        {
            _item26itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item26itemJpIcon_VioletItem()
        {
            _item26itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item26itemJpIcon_RedItem()
        {
            _item26itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item27_Up()
        {
            _item27.PostStateMachineEvent("up");
        }

        public void Item27_WinSmall()
        {
            _item27.PostStateMachineEvent("winSmall");
        }

        public void Item27_WinGems()
        {
            _item27.PostStateMachineEvent("winGems");
        }

        public void Item27_WinCards()
        {
            _item27.PostStateMachineEvent("winCards");
        }

        public void Item27_WinGrand()
        {
            _item27.PostStateMachineEvent("winGrand");
        }

        public void Item27_ItemJP()
        {
            _item27.PostStateMachineEvent("itemJP");
        }

        public void Item27_Lose()
        {
            _item27.PostStateMachineEvent("lose");
        }

        public void Item27_Default()
        {
            _item27.PostStateMachineEvent("default");
        }

        public void Item27itemJpIcon_BlueItem()
        {
            _item27itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item27itemJpIcon_GreenItem()
        {
            // Green tint on cell 27, the value _colorStates gives for "green".
            _item27itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item27itemJpIcon_VioletItem()
        {
            _item27itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item27itemJpIcon_RedItem()
        {
            _item27itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item32_Up()
        {
            _item32.PostStateMachineEvent("up");
        }

        public void Item32_WinSmall()
        {
            // SmallReward state on cell 32, as in ShowPickResult but without BlockEvents.
            _item32.PostStateMachineEvent("winSmall");
        }

        public void Item32_WinGems()
        {
            _item32.PostStateMachineEvent("winGems");
        }

        public void Item32_WinCards()
        {
            _item32.PostStateMachineEvent("winCards");
        }

        public void Item32_WinGrand()
        {
            _item32.PostStateMachineEvent("winGrand");
        }

        public void Item32_ItemJP()
        {
            _item32.PostStateMachineEvent("itemJP");
        }

        public void Item32_Lose()
        {
            _item32.PostStateMachineEvent("lose");
        }

        public void Item32_Default()
        {
            _item32.PostStateMachineEvent("default");
        }

        public void Item32itemJpIcon_BlueItem()
        {
            _item32itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item32itemJpIcon_GreenItem()
        {
            _item32itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item32itemJpIcon_VioletItem()
        {
            _item32itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item32itemJpIcon_RedItem()
        {
            _item32itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item33_Up()
        {
            _item33.PostStateMachineEvent("up");
        }

        public void Item33_WinSmall()
        {
            _item33.PostStateMachineEvent("winSmall");
        }

        public void Item33_WinGems()
        {
            _item33.PostStateMachineEvent("winGems");
        }

        public void Item33_WinCards()
        {
            _item33.PostStateMachineEvent("winCards");
        }

        public void Item33_WinGrand()
        {
            // Cell 33's grand-win state alone. ShowGrandWin returns this event's task after first
            // adding the saved image.
            _item33.PostStateMachineEvent("winGrand");
        }

        public void Item33_ItemJP()
        {
            _item33.PostStateMachineEvent("itemJP");
        }

        public void Item33_Lose()
        {
            _item33.PostStateMachineEvent("lose");
        }

        public void Item33_Default()
        {
            _item33.PostStateMachineEvent("default");
        }

        public void Item33itemJpIcon_BlueItem()
        {
            _item33itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item33itemJpIcon_GreenItem()
        {
            _item33itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item33itemJpIcon_VioletItem()
        {
            _item33itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item33itemJpIcon_RedItem()
        {
            _item33itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item34_Up()
        {
            _item34.PostStateMachineEvent("up");
        }

        public void Item34_WinSmall()
        {
            _item34.PostStateMachineEvent("winSmall");
        }

        public void Item34_WinGems()
        {
            _item34.PostStateMachineEvent("winGems");
        }

        public void Item34_WinCards()
        {
            _item34.PostStateMachineEvent("winCards");
        }

        public void Item34_WinGrand()
        {
            _item34.PostStateMachineEvent("winGrand");
        }

        public void Item34_ItemJP()
        {
            _item34.PostStateMachineEvent("itemJP");
        }

        public void Item34_Lose()
        {
            // Cell 34's EmptySpace state, without the counter update that ShowPickResult makes
            // first.
            _item34.PostStateMachineEvent("lose");
        }

        public void Item34_Default()
        {
            _item34.PostStateMachineEvent("default");
        }

        public void Item34itemJpIcon_BlueItem()
        {
            _item34itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item34itemJpIcon_GreenItem()
        {
            _item34itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item34itemJpIcon_VioletItem()
        {
            _item34itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item34itemJpIcon_RedItem()
        {
            _item34itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item35_Up()
        {
            _item35.PostStateMachineEvent("up");
        }

        public void Item35_WinSmall()
        {
            _item35.PostStateMachineEvent("winSmall");
        }

        public void Item35_WinGems()
        {
            _item35.PostStateMachineEvent("winGems");
        }

        public void Item35_WinCards()
        {
            _item35.PostStateMachineEvent("winCards");
        }

        public void Item35_WinGrand()
        {
            _item35.PostStateMachineEvent("winGrand");
        }

        public void Item35_ItemJP()
        {
            _item35.PostStateMachineEvent("itemJP");
        }

        public void Item35_Lose()
        {
            _item35.PostStateMachineEvent("lose");
        }

        public void Item35_Default()
        {
            _item35.PostStateMachineEvent("default");
        }

        public void Item35itemJpIcon_BlueItem()
        {
            _item35itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item35itemJpIcon_GreenItem()
        {
            _item35itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item35itemJpIcon_VioletItem()
        {
            _item35itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item35itemJpIcon_RedItem()
        {
            // Red tint on cell 35, posted by fixed name without checking that the icon node was
            // found.
            _item35itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// Cell 40 is entry 40 of _itemsMap. This posts its between-boards "up" state without
        /// waiting.
        /// </summary>
        public void Item40_Up()
        {
            _item40.PostStateMachineEvent("up");
        }

        public void Item40_WinSmall()
        {
            _item40.PostStateMachineEvent("winSmall");
        }

        public void Item40_WinGems()
        {
            _item40.PostStateMachineEvent("winGems");
        }

        public void Item40_WinCards()
        {
            _item40.PostStateMachineEvent("winCards");
        }

        public void Item40_WinGrand()
        {
            _item40.PostStateMachineEvent("winGrand");
        }

        public void Item40_ItemJP()
        {
            _item40.PostStateMachineEvent("itemJP");
        }

        public void Item40_Lose()
        {
            _item40.PostStateMachineEvent("lose");
        }

        public void Item40_Default()
        {
            _item40.PostStateMachineEvent("default");
        }

        public void Item40itemJpIcon_BlueItem()
        {
            _item40itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item40itemJpIcon_GreenItem()
        {
            _item40itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item40itemJpIcon_VioletItem()
        {
            _item40itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item40itemJpIcon_RedItem()
        {
            _item40itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item41_Up()
        {
            _item41.PostStateMachineEvent("up");
        }

        public void Item41_WinSmall()
        {
            _item41.PostStateMachineEvent("winSmall");
        }

        public void Item41_WinGems()
        {
            _item41.PostStateMachineEvent("winGems");
        }

        public void Item41_WinCards()
        {
            _item41.PostStateMachineEvent("winCards");
        }

        public void Item41_WinGrand()
        {
            _item41.PostStateMachineEvent("winGrand");
        }

        public void Item41_ItemJP()
        {
            // The cell part of the jackpot sequence for position 41. The "SoundOn" event on
            // _soundJP is posted only by ShowJackpotSymbol.
            _item41.PostStateMachineEvent("itemJP");
        }

        public void Item41_Lose()
        {
            _item41.PostStateMachineEvent("lose");
        }

        public void Item41_Default()
        {
            _item41.PostStateMachineEvent("default");
        }

        public void Item41itemJpIcon_BlueItem()
        {
            _item41itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item41itemJpIcon_GreenItem()
        {
            _item41itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item41itemJpIcon_VioletItem()
        {
            _item41itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item41itemJpIcon_RedItem()
        {
            _item41itemJpIcon.PostStateMachineEvent("redItem");
        }

        public void Item42_Up()
        {
            _item42.PostStateMachineEvent("up");
        }

        public void Item42_WinSmall()
        {
            _item42.PostStateMachineEvent("winSmall");
        }

        public void Item42_WinGems()
        {
            _item42.PostStateMachineEvent("winGems");
        }

        public void Item42_WinCards()
        {
            // FreeCards state for cell 42, without input being blocked.
            _item42.PostStateMachineEvent("winCards");
        }

        public void Item42_WinGrand()
        {
            _item42.PostStateMachineEvent("winGrand");
        }

        public void Item42_ItemJP()
        {
            _item42.PostStateMachineEvent("itemJP");
        }

        public void Item42_Lose()
        {
            _item42.PostStateMachineEvent("lose");
        }

        public void Item42_Default()
        {
            _item42.PostStateMachineEvent("default");
        }

        public void Item42itemJpIcon_BlueItem()
        {
            _item42itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item42itemJpIcon_GreenItem()
        {
            _item42itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item42itemJpIcon_VioletItem()
        {
            _item42itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item42itemJpIcon_RedItem()
        {
            _item42itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// _item43 is the last entry of _itemsMap. Pick positions run from 0 up to this index, 43.
        /// </summary>
        public void Item43_Up()
        {
            _item43.PostStateMachineEvent("up");
        }

        public void Item43_WinSmall()
        {
            _item43.PostStateMachineEvent("winSmall");
        }

        public void Item43_WinGems()
        {
            _item43.PostStateMachineEvent("winGems");
        }

        public void Item43_WinCards()
        {
            _item43.PostStateMachineEvent("winCards");
        }

        public void Item43_WinGrand()
        {
            _item43.PostStateMachineEvent("winGrand");
        }

        public void Item43_ItemJP()
        {
            _item43.PostStateMachineEvent("itemJP");
        }

        public void Item43_Lose()
        {
            _item43.PostStateMachineEvent("lose");
        }

        public void Item43_Default()
        {
            _item43.PostStateMachineEvent("default");
        }

        public void Item43itemJpIcon_BlueItem()
        {
            // Blue tint on the last cell's icon, the same event PrepareJackpotSymbol(43, "blue")
            // would post.
            _item43itemJpIcon.PostStateMachineEvent("blueItem");
        }

        public void Item43itemJpIcon_GreenItem()
        {
            _item43itemJpIcon.PostStateMachineEvent("greenItem");
        }

        public void Item43itemJpIcon_VioletItem()
        {
            _item43itemJpIcon.PostStateMachineEvent("violetItem");
        }

        public void Item43itemJpIcon_RedItem()
        {
            _item43itemJpIcon.PostStateMachineEvent("redItem");
        }

        /// <summary>
        /// "default" is not among the _jackpotAmountStates values, so SetJackpotMode never sends
        /// it; only this wrapper does.
        /// </summary>
        public void JpHolders_Default()
        {
            _jpHolders.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Same layout event SetJackpotMode picks for four jackpots. It is posted here by name
        /// instead of through a ParamEvent sent to the state machine.
        /// </summary>
        public void JpHolders_FourHolder()
        {
            _jpHolders.PostStateMachineEvent("fourHolder");
        }

        public void JpHolders_ThreeHolder()
        {
            _jpHolders.PostStateMachineEvent("threeHolder");
        }

        public void JpHolders_TwoHolder()
        {
            _jpHolders.PostStateMachineEvent("twoHolder");
        }

        /// <summary>
        /// The layout for a single jackpot, matching the entry for count 1 in _jackpotAmountStates.
        /// </summary>
        public void JpHolders_OneHolder()
        {
            _jpHolders.PostStateMachineEvent("oneHolder");
        }

        /// <summary>
        /// TrackParticlesFlight sends the same event at the end of a flight, but only after
        /// resetting the icon's offset. This wrapper leaves the offset unchanged.
        /// </summary>
        public void BlueBigIcon_Default()
        {
            _blueBigIcon.PostStateMachineEvent("default");
        }

        /// <summary>
        /// ShowJackpotSymbol awaits this state before it subscribes the per-frame flight, so
        /// posting it here plays the animation without any movement.
        /// </summary>
        public void BlueBigIcon_AnimIcon()
        {
            _blueBigIcon.PostStateMachineEvent("animIcon");
        }

        /// <summary>
        /// In ShowJackpotSymbol the flight runs while this state plays. Posting it directly starts
        /// no flight.
        /// </summary>
        public void BlueBigIcon_Scale()
        {
            _blueBigIcon.PostStateMachineEvent("scale");
        }

        /// <summary>
        /// The red icon's reset, used when the stored color is "red". Its offset is not reset here.
        /// </summary>
        public void RedBigIcon_Default()
        {
            _redBigIcon.PostStateMachineEvent("default");
        }

        public void RedBigIcon_AnimIcon()
        {
            _redBigIcon.PostStateMachineEvent("animIcon");
        }

        public void RedBigIcon_Scale()
        {
            _redBigIcon.PostStateMachineEvent("scale");
        }

        public void GreenBigIcon_Default()
        {
            _greenBigIcon.PostStateMachineEvent("default");
        }

        public void GreenBigIcon_AnimIcon()
        {
            _greenBigIcon.PostStateMachineEvent("animIcon");
        }

        public void GreenBigIcon_Scale()
        {
            _greenBigIcon.PostStateMachineEvent("scale");
        }

        public void VioletBigIcon_Default()
        {
            _violetBigIcon.PostStateMachineEvent("default");
        }

        /// <summary>
        /// The violet icon's first animation. ShowJackpotSymbol selects the violet icon through
        /// _bigIcons when the stored color is "violet".
        /// </summary>
        public void VioletBigIcon_AnimIcon()
        {
            _violetBigIcon.PostStateMachineEvent("animIcon");
        }

        public void VioletBigIcon_Scale()
        {
            _violetBigIcon.PostStateMachineEvent("scale");
        }

        /// <summary>
        /// No shown method posts "static". It is reachable only through this wrapper.
        /// </summary>
        public void ProgressiveAnimation_Static()
        {
            _progressiveAnimation.PostStateMachineEvent("static");
        }

        /// <summary>
        /// ShowBoardsMeterAnimation awaits this together with the fade and the bar animation.
        /// Posting it here gives neither, though the "increaseBoardNumber" filter on this node
        /// still reacts.
        /// </summary>
        public void ProgressiveAnimation_Animation()
        {
            _progressiveAnimation.PostStateMachineEvent("animation");
        }

        public void SoundAmount_Default()
        {
            _soundAmount.PostStateMachineEvent("default");
        }

        /// <summary>
        /// ShowCoinsAmountIncreasingAnimation posts this just before the count-up starts.
        /// </summary>
        public void SoundAmount_PlaySound()
        {
            _soundAmount.PostStateMachineEvent("playSound");
        }

        public void SoundJP_Default()
        {
            _soundJP.PostStateMachineEvent("default");
        }

        /// <summary>
        /// The name is "SoundOn", capitalized unlike the other events, and matched exactly as
        /// written. ShowJackpotSymbol posts it before the big icon animates.
        /// </summary>
        public void SoundJP_SoundOn()
        {
            _soundJP.PostStateMachineEvent("SoundOn");
        }

        /// <summary>
        /// Same event the one-shot touch handler awaits. Posting it here leaves that handler
        /// subscribed to the touch panel.
        /// </summary>
        public void ExtraPickAnimation_Hide()
        {
            _extraPickAnimation.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// ActivateExtraPick awaits this behind an invisible fade and then decreases the counter.
        /// This wrapper does neither.
        /// </summary>
        public void ExtraPickAnimation_Start()
        {
            _extraPickAnimation.PostStateMachineEvent("start");
        }


        /// <summary>
        /// Resolves every public node field by id from the loaded scene. The constructor body reads
        /// these fields, so this must have run before it does.
        /// </summary>
        protected override void InitializeComponents()
		{
			// Top-level nodes are searched from the scene root. The later nested lookups start
			// from nodes found here, so these lines must come first.
			_backgroundContainer = _sceneObject.FindById< ControlNode >("backgroundContainer");
			_itemGridStates = _sceneObject.FindById< ControlNode >("itemGridStates");
			_jpHolders = _sceneObject.FindById< ControlNode >("jpHolders");
			// Ids are matched exactly as written, so "JPBigIconPincenter", "TitleTxt" and
			// "ExtraPickRevard" must keep this casing in the scene.
			_jPBigIconPincenter = _sceneObject.FindById< ControlNode >("JPBigIconPincenter");
			_boardMeter = _sceneObject.FindById< ControlNode >("boardMeter");
			_soundAmount = _sceneObject.FindById< ControlNode >("soundAmount");
			_soundJP = _sceneObject.FindById< ControlNode >("soundJP");
			_texts = _sceneObject.FindById< ControlNode >("texts");
			_amountTxt = _sceneObject.FindById< BitmapTextNode >("amountTxt");
			_titleTxt = _sceneObject.FindById< BitmapTextNode >("TitleTxt");
			_logoContainer = _sceneObject.FindById< ControlNode >("logoContainer");
			_extraPickRevard = _sceneObject.FindById< BitmapTextNode >("ExtraPickRevard");
			_extraPickIndication = _sceneObject.FindById< ControlNode >("ExtraPickIndication");
			_extraPickAnimation = _sceneObject.FindById< ControlNode >("extraPickAnimation");
			// Cells are searched only inside _itemGridStates, so that field has to be assigned
			// above before these lines run.
			_item4 = _itemGridStates.FindById< ButtonNode >("item4");
			_item5 = _itemGridStates.FindById< ButtonNode >("item5");
			_item6 = _itemGridStates.FindById< ButtonNode >("item6");
			_item7 = _itemGridStates.FindById< ButtonNode >("item7");
			_item0 = _itemGridStates.FindById< ButtonNode >("item0");
			_item1 = _itemGridStates.FindById< ButtonNode >("item1");
			_item2 = _itemGridStates.FindById< ButtonNode >("item2");
			_item3 = _itemGridStates.FindById< ButtonNode >("item3");
			_item12 = _itemGridStates.FindById< ButtonNode >("item12");
			_item13 = _itemGridStates.FindById< ButtonNode >("item13");
			_item14 = _itemGridStates.FindById< ButtonNode >("item14");
			_item15 = _itemGridStates.FindById< ButtonNode >("item15");
			_item20 = _itemGridStates.FindById< ButtonNode >("item20");
			_item21 = _itemGridStates.FindById< ButtonNode >("item21");
			_item22 = _itemGridStates.FindById< ButtonNode >("item22");
			_item23 = _itemGridStates.FindById< ButtonNode >("item23");
			_item28 = _itemGridStates.FindById< ButtonNode >("item28");
			_item29 = _itemGridStates.FindById< ButtonNode >("item29");
			_item30 = _itemGridStates.FindById< ButtonNode >("item30");
			_item31 = _itemGridStates.FindById< ButtonNode >("item31");
			_item36 = _itemGridStates.FindById< ButtonNode >("item36");
			_item37 = _itemGridStates.FindById< ButtonNode >("item37");
			_item38 = _itemGridStates.FindById< ButtonNode >("item38");
			_item39 = _itemGridStates.FindById< ButtonNode >("item39");
			_item8 = _itemGridStates.FindById< ButtonNode >("item8");
			_item9 = _itemGridStates.FindById< ButtonNode >("item9");
			_item10 = _itemGridStates.FindById< ButtonNode >("item10");
			_item11 = _itemGridStates.FindById< ButtonNode >("item11");
			_item16 = _itemGridStates.FindById< ButtonNode >("item16");
			_item17 = _itemGridStates.FindById< ButtonNode >("item17");
			_item18 = _itemGridStates.FindById< ButtonNode >("item18");
			_item19 = _itemGridStates.FindById< ButtonNode >("item19");
			_item24 = _itemGridStates.FindById< ButtonNode >("item24");
			_item25 = _itemGridStates.FindById< ButtonNode >("item25");
			_item26 = _itemGridStates.FindById< ButtonNode >("item26");
			_item27 = _itemGridStates.FindById< ButtonNode >("item27");
			_item32 = _itemGridStates.FindById< ButtonNode >("item32");
			_item33 = _itemGridStates.FindById< ButtonNode >("item33");
			_item34 = _itemGridStates.FindById< ButtonNode >("item34");
			_item35 = _itemGridStates.FindById< ButtonNode >("item35");
			_item40 = _itemGridStates.FindById< ButtonNode >("item40");
			_item41 = _itemGridStates.FindById< ButtonNode >("item41");
			_item42 = _itemGridStates.FindById< ButtonNode >("item42");
			_item43 = _itemGridStates.FindById< ButtonNode >("item43");
			// The holders come from inside _jpHolders. InitJackpot later arranges these four
			// fields into the slot array.
			_jpItemHolder0 = _jpHolders.FindById< ContainerNode >("jpItemHolder0");
			_jpItemHolder1 = _jpHolders.FindById< ContainerNode >("jpItemHolder1");
			_jpItemHolder2 = _jpHolders.FindById< ContainerNode >("jpItemHolder2");
			_jpItemHolder3 = _jpHolders.FindById< ContainerNode >("jpItemHolder3");
			// The big icons are found inside _jPBigIconPincenter. InitJackpot reads _blueBigIcon's
			// world position right after this method has run.
			_blueBigIcon = _jPBigIconPincenter.FindById< ControlNode >("blueBigIcon");
			_redBigIcon = _jPBigIconPincenter.FindById< ControlNode >("redBigIcon");
			_greenBigIcon = _jPBigIconPincenter.FindById< ControlNode >("greenBigIcon");
			_violetBigIcon = _jPBigIconPincenter.FindById< ControlNode >("violetBigIcon");
			// Both the bar and the progressive animation sit inside _boardMeter, so raising the
			// meter's DrawOrder lifts both above the fade.
			_progress = _boardMeter.FindById< ProgressBarNode >("Progress");
			_progressiveAnimation = _boardMeter.FindById< ControlNode >("ProgressiveAnimation");
			// The two header templates come from _texts. The AmountTxt properties read their
			// visible text on every use.
			_amountTxt_blast = _texts.FindById< BitmapTextNode >("amountTxt_blast");
			_amountTxt_coins = _texts.FindById< BitmapTextNode >("amountTxt_coins");
			// Both extra-pick children are inside _extraPickAnimation, so they move and hide with
			// that animation.
			_extraPickContainer = _extraPickAnimation.FindById< ContainerNode >("ExtraPickContainer");
			_txt_choose_again = _extraPickAnimation.FindById< MultilineBitmapTextNode >("txt_choose_again");
			// The prize nodes and the board number are nested in _progressiveAnimation, so the
			// last-board prize image and the "done/total" text appear as part of that animation.
			_prizeContainer = _progressiveAnimation.FindById< ContainerNode >("prizeContainer");
			_prize = _progressiveAnimation.FindById< ContainerNode >("Prize");
			_boardNumber = _progressiveAnimation.FindById< BitmapTextNode >("boardNumber");
			// Each cover field is the same "coverImage" child that InitItems and ClearItemsMap
			// look up again through _itemsMap.
			_item4coverImage = _item4.FindById< ContainerNode >("coverImage");
			_item5coverImage = _item5.FindById< ContainerNode >("coverImage");
			_item6coverImage = _item6.FindById< ContainerNode >("coverImage");
			_item7coverImage = _item7.FindById< ContainerNode >("coverImage");
			_item0coverImage = _item0.FindById< ContainerNode >("coverImage");
			_item1coverImage = _item1.FindById< ContainerNode >("coverImage");
			_item2coverImage = _item2.FindById< ContainerNode >("coverImage");
			_item3coverImage = _item3.FindById< ContainerNode >("coverImage");
			_item12coverImage = _item12.FindById< ContainerNode >("coverImage");
			_item13coverImage = _item13.FindById< ContainerNode >("coverImage");
			_item14coverImage = _item14.FindById< ContainerNode >("coverImage");
			_item15coverImage = _item15.FindById< ContainerNode >("coverImage");
			_item20coverImage = _item20.FindById< ContainerNode >("coverImage");
			_item21coverImage = _item21.FindById< ContainerNode >("coverImage");
			_item22coverImage = _item22.FindById< ContainerNode >("coverImage");
			_item23coverImage = _item23.FindById< ContainerNode >("coverImage");
			_item28coverImage = _item28.FindById< ContainerNode >("coverImage");
			_item29coverImage = _item29.FindById< ContainerNode >("coverImage");
			_item30coverImage = _item30.FindById< ContainerNode >("coverImage");
			_item31coverImage = _item31.FindById< ContainerNode >("coverImage");
			_item36coverImage = _item36.FindById< ContainerNode >("coverImage");
			_item37coverImage = _item37.FindById< ContainerNode >("coverImage");
			_item38coverImage = _item38.FindById< ContainerNode >("coverImage");
			_item39coverImage = _item39.FindById< ContainerNode >("coverImage");
			_item8coverImage = _item8.FindById< ContainerNode >("coverImage");
			_item9coverImage = _item9.FindById< ContainerNode >("coverImage");
			_item10coverImage = _item10.FindById< ContainerNode >("coverImage");
			_item11coverImage = _item11.FindById< ContainerNode >("coverImage");
			_item16coverImage = _item16.FindById< ContainerNode >("coverImage");
			_item17coverImage = _item17.FindById< ContainerNode >("coverImage");
			_item18coverImage = _item18.FindById< ContainerNode >("coverImage");
			_item19coverImage = _item19.FindById< ContainerNode >("coverImage");
			_item24coverImage = _item24.FindById< ContainerNode >("coverImage");
			_item25coverImage = _item25.FindById< ContainerNode >("coverImage");
			_item26coverImage = _item26.FindById< ContainerNode >("coverImage");
			_item27coverImage = _item27.FindById< ContainerNode >("coverImage");
			_item32coverImage = _item32.FindById< ContainerNode >("coverImage");
			_item33coverImage = _item33.FindById< ContainerNode >("coverImage");
			_item34coverImage = _item34.FindById< ContainerNode >("coverImage");
			_item35coverImage = _item35.FindById< ContainerNode >("coverImage");
			_item40coverImage = _item40.FindById< ContainerNode >("coverImage");
			_item41coverImage = _item41.FindById< ContainerNode >("coverImage");
			_item42coverImage = _item42.FindById< ContainerNode >("coverImage");
			_item43coverImage = _item43.FindById< ContainerNode >("coverImage");
			// Each grand-win field is the "grandWinImage" child that ShowGrandWin looks up again
			// by id.
			_item4grandWinImage = _item4.FindById< ContainerNode >("grandWinImage");
			_item5grandWinImage = _item5.FindById< ContainerNode >("grandWinImage");
			_item6grandWinImage = _item6.FindById< ContainerNode >("grandWinImage");
			_item7grandWinImage = _item7.FindById< ContainerNode >("grandWinImage");
			_item0grandWinImage = _item0.FindById< ContainerNode >("grandWinImage");
			_item1grandWinImage = _item1.FindById< ContainerNode >("grandWinImage");
			_item2grandWinImage = _item2.FindById< ContainerNode >("grandWinImage");
			_item3grandWinImage = _item3.FindById< ContainerNode >("grandWinImage");
			_item12grandWinImage = _item12.FindById< ContainerNode >("grandWinImage");
			_item13grandWinImage = _item13.FindById< ContainerNode >("grandWinImage");
			_item14grandWinImage = _item14.FindById< ContainerNode >("grandWinImage");
			_item15grandWinImage = _item15.FindById< ContainerNode >("grandWinImage");
			_item20grandWinImage = _item20.FindById< ContainerNode >("grandWinImage");
			_item21grandWinImage = _item21.FindById< ContainerNode >("grandWinImage");
			_item22grandWinImage = _item22.FindById< ContainerNode >("grandWinImage");
			_item23grandWinImage = _item23.FindById< ContainerNode >("grandWinImage");
			_item28grandWinImage = _item28.FindById< ContainerNode >("grandWinImage");
			_item29grandWinImage = _item29.FindById< ContainerNode >("grandWinImage");
			_item30grandWinImage = _item30.FindById< ContainerNode >("grandWinImage");
			_item31grandWinImage = _item31.FindById< ContainerNode >("grandWinImage");
			_item36grandWinImage = _item36.FindById< ContainerNode >("grandWinImage");
			_item37grandWinImage = _item37.FindById< ContainerNode >("grandWinImage");
			_item38grandWinImage = _item38.FindById< ContainerNode >("grandWinImage");
			_item39grandWinImage = _item39.FindById< ContainerNode >("grandWinImage");
			_item8grandWinImage = _item8.FindById< ContainerNode >("grandWinImage");
			_item9grandWinImage = _item9.FindById< ContainerNode >("grandWinImage");
			_item10grandWinImage = _item10.FindById< ContainerNode >("grandWinImage");
			_item11grandWinImage = _item11.FindById< ContainerNode >("grandWinImage");
			_item16grandWinImage = _item16.FindById< ContainerNode >("grandWinImage");
			_item17grandWinImage = _item17.FindById< ContainerNode >("grandWinImage");
			_item18grandWinImage = _item18.FindById< ContainerNode >("grandWinImage");
			_item19grandWinImage = _item19.FindById< ContainerNode >("grandWinImage");
			_item24grandWinImage = _item24.FindById< ContainerNode >("grandWinImage");
			_item25grandWinImage = _item25.FindById< ContainerNode >("grandWinImage");
			_item26grandWinImage = _item26.FindById< ContainerNode >("grandWinImage");
			_item27grandWinImage = _item27.FindById< ContainerNode >("grandWinImage");
			_item32grandWinImage = _item32.FindById< ContainerNode >("grandWinImage");
			_item33grandWinImage = _item33.FindById< ContainerNode >("grandWinImage");
			_item34grandWinImage = _item34.FindById< ContainerNode >("grandWinImage");
			_item35grandWinImage = _item35.FindById< ContainerNode >("grandWinImage");
			_item40grandWinImage = _item40.FindById< ContainerNode >("grandWinImage");
			_item41grandWinImage = _item41.FindById< ContainerNode >("grandWinImage");
			_item42grandWinImage = _item42.FindById< ContainerNode >("grandWinImage");
			_item43grandWinImage = _item43.FindById< ContainerNode >("grandWinImage");
			// Each icon field is the "itemJpIcon" child that PrepareJackpotSymbol looks up by id;
			// the wrapper color methods use these cached fields.
			_item4itemJpIcon = _item4.FindById< ControlNode >("itemJpIcon");
			_item5itemJpIcon = _item5.FindById< ControlNode >("itemJpIcon");
			_item6itemJpIcon = _item6.FindById< ControlNode >("itemJpIcon");
			_item7itemJpIcon = _item7.FindById< ControlNode >("itemJpIcon");
			_item0itemJpIcon = _item0.FindById< ControlNode >("itemJpIcon");
			_item1itemJpIcon = _item1.FindById< ControlNode >("itemJpIcon");
			_item2itemJpIcon = _item2.FindById< ControlNode >("itemJpIcon");
			_item3itemJpIcon = _item3.FindById< ControlNode >("itemJpIcon");
			_item12itemJpIcon = _item12.FindById< ControlNode >("itemJpIcon");
			_item13itemJpIcon = _item13.FindById< ControlNode >("itemJpIcon");
			_item14itemJpIcon = _item14.FindById< ControlNode >("itemJpIcon");
			_item15itemJpIcon = _item15.FindById< ControlNode >("itemJpIcon");
			_item20itemJpIcon = _item20.FindById< ControlNode >("itemJpIcon");
			_item21itemJpIcon = _item21.FindById< ControlNode >("itemJpIcon");
			_item22itemJpIcon = _item22.FindById< ControlNode >("itemJpIcon");
			_item23itemJpIcon = _item23.FindById< ControlNode >("itemJpIcon");
			_item28itemJpIcon = _item28.FindById< ControlNode >("itemJpIcon");
			_item29itemJpIcon = _item29.FindById< ControlNode >("itemJpIcon");
			_item30itemJpIcon = _item30.FindById< ControlNode >("itemJpIcon");
			_item31itemJpIcon = _item31.FindById< ControlNode >("itemJpIcon");
			_item36itemJpIcon = _item36.FindById< ControlNode >("itemJpIcon");
			_item37itemJpIcon = _item37.FindById< ControlNode >("itemJpIcon");
			_item38itemJpIcon = _item38.FindById< ControlNode >("itemJpIcon");
			_item39itemJpIcon = _item39.FindById< ControlNode >("itemJpIcon");
			_item8itemJpIcon = _item8.FindById< ControlNode >("itemJpIcon");
			_item9itemJpIcon = _item9.FindById< ControlNode >("itemJpIcon");
			_item10itemJpIcon = _item10.FindById< ControlNode >("itemJpIcon");
			_item11itemJpIcon = _item11.FindById< ControlNode >("itemJpIcon");
			_item16itemJpIcon = _item16.FindById< ControlNode >("itemJpIcon");
			_item17itemJpIcon = _item17.FindById< ControlNode >("itemJpIcon");
			_item18itemJpIcon = _item18.FindById< ControlNode >("itemJpIcon");
			_item19itemJpIcon = _item19.FindById< ControlNode >("itemJpIcon");
			_item24itemJpIcon = _item24.FindById< ControlNode >("itemJpIcon");
			_item25itemJpIcon = _item25.FindById< ControlNode >("itemJpIcon");
			_item26itemJpIcon = _item26.FindById< ControlNode >("itemJpIcon");
			_item27itemJpIcon = _item27.FindById< ControlNode >("itemJpIcon");
			_item32itemJpIcon = _item32.FindById< ControlNode >("itemJpIcon");
			_item33itemJpIcon = _item33.FindById< ControlNode >("itemJpIcon");
			_item34itemJpIcon = _item34.FindById< ControlNode >("itemJpIcon");
			_item35itemJpIcon = _item35.FindById< ControlNode >("itemJpIcon");
			_item40itemJpIcon = _item40.FindById< ControlNode >("itemJpIcon");
			_item41itemJpIcon = _item41.FindById< ControlNode >("itemJpIcon");
			_item42itemJpIcon = _item42.FindById< ControlNode >("itemJpIcon");
			_item43itemJpIcon = _item43.FindById< ControlNode >("itemJpIcon");
			// Resolved from _prize, which is found a few lines earlier, so this line must stay
			// after that lookup.
			_txt = _prize.FindById< BitmapTextNode >("txt");

			// The base initialization runs after every field is set, so any base logic that runs
			// at this point sees the resolved nodes.
			base.InitializeComponents();
		}
    }
}
