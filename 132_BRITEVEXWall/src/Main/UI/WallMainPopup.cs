/*
 * Builds the wall popup's view from a scene resource: it finds its named nodes, turns their
 * clicks, text edits and keyboard events into its own events, and offers setters and animation
 * triggers that a controller calls through IWallMainPopup. User input flows from scene nodes to
 * the popup's events, and controller calls flow back into node properties or named state-machine
 * events. The unread-message count and the new-message button's Hidden flag together decide when
 * the small badge shows. The constructor body uses fields that are only assigned in
 * InitializeComponents, so that method must already have run when the body starts.
 */
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Linq.Extras;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Content;
using Monosyne.Ext.Utils;
using Monosyne.Glyph;
using Monosyne.Input;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Shared.UI.Window;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.Main.UI.Contract;

namespace BRITEVEX.Wall.Main.UI
   {
   /// <summary>
   /// Ties the class to its scene file; each id passed to FindById in InitializeComponents must
   /// exist in that scene.
   /// </summary>
   [SceneResource ( "Wall/MainVer2/sceneWallMain@.object", ScreenConstructor.Default, SceneVersion.v72 )]
   public class WallMainPopup : PopupV3 <Unit>, IWallMainPopup
      {
      /// <summary>
      /// Filled once in the constructor from the scene's label texts, so the names reflect what
      /// those labels held at construction time, not later edits.
      /// </summary>
      public Dictionary <WallTab, string> TabNames { get; }

      /// <summary>
      /// Every event starts with an empty handler, so raising one with no subscriber does nothing
      /// instead of throwing a NullReferenceException.
      /// </summary>
      public event Action Disposing = () => { };
      public event Action DoneInput = () => {};
      public event Action BackBtnClicked = () => { };
      public event Action CloseClicked = () => { };
      public event Action NewMessageBtnClicked = () => { };
      public event Action SendMessageBtnClicked = () => { };
      /// <summary>
      /// Carries the full new text of the input field on every change, not just the typed delta.
      /// </summary>
      public event Action <string> EditableTextChanged = b => { };
      public event Action DropDownButtonClicked = () => { };
      public event Action StickersBtnClicked = () => { };
      /// <summary>
      /// Raised whenever the sticker panel or the paste button changes visibility, so subscribers
      /// can re-read which nodes the keyboard hook should ignore.
      /// </summary>
      public event Action KeyboardHookIgnoredUpdated = () => { };
      /// <summary>
      /// Raised only from OnAskClicked, just before TradeBtnClicked.
      /// </summary>
      public event Action ForceCloseKeyboard = () => { };
      public event Action TradeBtnClicked = () => { };
      public event Action PasteButtonClicked = () => {};

      public WallMainPopup ( [NotNull] ContainerNode node, [NotNull] IHierarchicContentManager contentManager )
         : base ( node, contentManager )
         {
         // The input field reports many event types; FilterEvent passes only SoftInputEvent ones
         // to OnSoftInput.
         _inputMessege.EventOccured += ( w, e ) => e.FilterEvent <SoftInputEvent> ( OnSoftInput );
         _backBtn.Clicked += () => BackBtnClicked ();
         _closeBtn.Clicked += () => CloseClicked ();
         _newMessageBtn.Clicked += () => NewMessageBtnClicked ();
         _sendMessegeBtn.Clicked += () => SendMessageBtnClicked ();
         _inputMessege.EditableText.TextChanged += s => EditableTextChanged ( s );
         _activeDropdownMenuBtn.Clicked += () => DropDownButtonClicked ();
         _stickerBtn.Clicked += () => StickersBtnClicked ();
         // The ask button is wired through a method group rather than a lambda, which is what lets
         // Dispose remove this exact handler later.
         _askBtn.Clicked += OnAskClicked;
         _pasteBtn.Clicked += () => PasteButtonClicked ();

         // Starting states: the tab badge and the sticker and trade controls stay hidden until
         // SetCounter, EnableStickersButton or EnableTradeButton reveal them.
         _dropdownMenuMessageCounter.Hidden = true;
         _stickerBtn.Hidden = true;
         _askLayout.Hidden = true;
         _askBtn.Hidden = true;

         // Each array holds one node and is built once, so the matching property returns the same
         // array instance on every read.
         _stickersHookIgnoredObjects = new WidgetNode[] { _stickersIgnoreObject };
         _tradeContainerHookIgnoredObjects = new WidgetNode[] { _tradeIgnoreObject };

         // Each WallTab gets the text of its own label node; tabs outside these five have no entry
         // and indexing with them throws KeyNotFoundException.
         TabNames = new Dictionary <WallTab, string>();
         TabNames [ WallTab.All ] = BtnNameActiveTxtAllText;
         TabNames [ WallTab.Challenge ] = BtnNameActiveTxtChallengesText;
         TabNames [ WallTab.Bonus ] = BtnNameActiveTxtBonusesText;
         TabNames [ WallTab.Request ] = BtnNameActiveTxtRequestsText;
         TabNames [ WallTab.Mascot ] = BtnNameActiveTxtMascotText;
         }

      void OnAskClicked()
         {
         // The keyboard-close request goes out before the trade request, so trade handlers run
         // with the keyboard already asked to close.
         ForceCloseKeyboard ();
         TradeBtnClicked ();
         }

      void OnSoftInput ( SoftInputEvent e )
         {
         // DoneInput fires only when the on-screen keyboard is hidden; every other soft-input
         // state is ignored.
         if ( e.State == SoftInputState.Hide )
            DoneInput ();
         }

      public void AddScrollToWallArea ( TableNode scroll )
         {
         // The table is attached as a child of the wall area, so it is laid out and drawn inside
         // that node.
         _wallArea.AddChild ( scroll );
         }

      public Size WallAreaBoundingRectSize => _wallArea.BoundingRect.Size();

      private readonly AbstractNode [] _stickersHookIgnoredObjects;
      public AbstractNode [] StickersHookIgnoredObjects => _stickersHookIgnoredObjects;

      private readonly AbstractNode [] _tradeContainerHookIgnoredObjects;
      public AbstractNode [] TradeContainerHookIgnoredObjects => _tradeContainerHookIgnoredObjects;

      public ControlNode CoinsAnimationContainer => _containerAnimation;
      public float BottomPanelContainerPositionY => _bottomPanelContainer.TransformModel.PositionY;
      /// <summary>
      /// Returns the platform-wide soft input, shared with every other screen, not an object owned
      /// by this popup.
      /// </summary>
      public ISoftInput SoftInput => Game.Platform.SoftInput;
      public ContainerNode TradeButtonImageHolder => _askHolder;

      /// <summary>
      /// Moves the whole scene object vertically, so every child node shifts with it.
      /// </summary>
      public float PositionY
         {
         get { return _sceneObject.TransformModel.PositionY; }
         set { _sceneObject.TransformModel.PositionY = value; }
         }

      public IHierarchicContentManager HierarchicContentManager => ContentManager;

      public void InputTextFocus ()
         {
         // The keyboard opens with the field's current input type and existing text, so text
         // already typed is kept when editing resumes.
         Game.Platform.SoftInput.Show ( _inputMessege, new SoftInputData()
            {
               InputType = _inputMessege.SoftInputType,
               Text = InputText
            }
         );
         }

      public void UpdateSoftInputType ( SoftInputType type )
         {
         // Affects only later InputTextFocus calls, which read this type when opening the
         // keyboard.
         _inputMessege.SoftInputType = type;
         }

      public void SetWallNameText ( string text )
         {
         _wallNameTxt.TextLineRenderer.Text = text;
         }

      public void SetTabNameText ( string tabName )
         {
         _btnNameActiveTxt.TextRenderer.Text = tabName;
         }

      public void SetCounter ( int counter )
         {
         // A count of zero or less hides the badge; for example SetCounter(3) shows it and sets
         // its text to the formatter's output for 3.
         _dropdownMenuMessageCounter.Hidden = counter <= 0;
         _tabCounterTxt.TextRenderer.Text = WallUnreadCounterFormatter.Format ( counter );
         }

      /// <summary>
      /// Cached so the NewMessageBtnHidden setter can recompute badge visibility without being
      /// given the count again.
      /// </summary>
      int _newMessagesCount;

      public void UpdateNewMessagesCounter ( int newMessagesCount )
         {
         _newMessagesCount = newMessagesCount;
         _newMessageCounterTxt.TextLineRenderer.Text = WallUnreadCounterFormatter.Format ( _newMessagesCount );
         // The badge shows only when both conditions allow it: count 2 with the button visible
         // shows it, while count 2 with the button hidden, or count 0, keeps it hidden.
         _newMessageCounter.Hidden = _newMessagesCount <= 0 || _newMessageBtn.Hidden;
         }

      public string InputText
         {
         get { return _inputMessege.EditableText.Text; }
         set { _inputMessege.EditableText.Text = value; }
         }

      public bool NewMessageBtnHidden
         {
         get { return _newMessageBtn.Hidden; }
         set
            {
            _newMessageBtn.Hidden = value;

            // counter should eb hidden if there are no unseen new messages 
            // or if new message button is hidden.
            _newMessageCounter.Hidden = value || _newMessagesCount <= 0;
            }
         }

      /// <summary>
      /// The new modifier hides the base ClosePopup; this version closes with Unit.Nothing as the
      /// popup result, and it runs only when called through this class or the interface, not
      /// through a base-type reference.
      /// </summary>
      public new void ClosePopup ()
         {
         DoClose ( Unit.Nothing );
         }

      public void ShowDropDownMenu ( int itemNumbers )
         {
         // Builds the state name from the number, e.g. 4 becomes "item_4", the same state
         // DropdownMenu_Item4 targets.
         _dropdownMenu.StateMachine.SendEvent ( (Event) new ParamEvent <string> ( $"item_{itemNumbers}" ) );
         }

      public void HideDropDownMenu ()
         {
         // Hiding the menu means returning it to its "item_default" state.
         DropdownMenu_ItemDefault ();
         }

      public ContainerNode DropDownMenuContainer => _btnHolder;

      public void EnableStickersButton ()
         {
         // Nothing in this class hides the button again once it is enabled.
         _stickerBtn.Hidden = false;
         }

      private bool _isStickersOpened;

      public void ShowStickersPanel ()
         {
         // The flag is set before KeyboardHookIgnoredUpdated fires, so listeners that read
         // IsStickersOpened see the new state.
         _isStickersOpened = true;
         StickersBar_FadeIn ();
         KeyboardHookIgnoredUpdated ();
         }

      public void HideStickersPanel ()
         {
         _isStickersOpened = false;
         StickersBar_FadeOut ();
         KeyboardHookIgnoredUpdated ();
         }

      public void ShowPasteButton ()
         {
         // Hidden changes before the event fires, so IsPasteButtonOpened already holds the new
         // value when listeners read it.
         _pasteBtn.Hidden = false;
         KeyboardHookIgnoredUpdated ();
         }

      public void HidePasteButton ()
         {
         _pasteBtn.Hidden = true;
         KeyboardHookIgnoredUpdated ();
         }

      public ContainerNode StickersContainer => _stickersBarHolder;

      public void EnableTradeButton ()
         {
         // Both the layout and the button inside it must be visible for the ask button to appear.
         _askLayout.Hidden = false;
         _askBtn.Hidden = false;
         }

      public void ShowTradeContainer ()
         {
         TradeBar_FadeIn ();
         }

      public void HideTradeContainer ()
         {
         TradeBar_FadeOut ();
         }

      public ContainerNode TradeContainer => _tradeBarHolder;

      /// <summary>
      /// The input field node also serves as the area whose touches can bring up the paste button.
      /// </summary>
      public WidgetNode TouchAreaToOpenPasteButton => _inputMessege;

      public Game GetGame => Game;

      public WidgetNode PasteHookIgnoredObject => _pasteBtn;

      public int CursorPosition
         {
         get { return _inputMessege.TextCursor.CursorPosition; }
         set { _inputMessege.TextCursor.CursorPosition = value; }
         }

      /// <summary>
      /// The bottom panel is the node the keyboard hook always ignores; the sticker and paste nodes
      /// are extra ones added depending on what is open.
      /// </summary>
      public WidgetNode KeyboardHookBaseIgnore => _bottomPanelContainer;
      public WidgetNode KeyboardHookStickerIgnore => _stickersIgnoreObject;
      public WidgetNode KeyboardHookPasteButtonIgnore => _pasteBtn;

      public bool IsStickersOpened => _isStickersOpened;

      /// <summary>
      /// Derived from the button's Hidden flag rather than stored separately, so it always matches
      /// what is on screen.
      /// </summary>
      public bool IsPasteButtonOpened => !_pasteBtn.Hidden;

      /// <summary>
      /// Reflects only whether this popup has been disposed, not whether it is currently visible.
      /// </summary>
      public bool IsAlive => !IsDisposed;

      protected override void Dispose ( bool disposing )
         {
         // Cleanup runs only on an explicit dispose; the finalizer path skips it and goes straight
         // to the base class.
         if ( disposing )
            {
            _askBtn.Clicked -= OnAskClicked;

            // Subscribers are told before base.Dispose runs, while the popup's nodes are still in
            // place.
            Disposing ();
            }

         base.Dispose ( disposing );
         }

      /// <summary>
      /// Each helper posts a named event to a node's state machine; the string must match a state
      /// event defined in the scene, so renaming one in the scene breaks the matching helper.
      /// </summary>
      public void SendMessegeBtn_Up () { _sendMessegeBtn.PostStateMachineEvent ( "up" ); }
      public void StickerBtn_Up () { _stickerBtn.PostStateMachineEvent ( "up" ); }
      public void AskBtn_Up () { _askBtn.PostStateMachineEvent ( "up" ); }
      public void NewMessageBtn_Up () { _newMessageBtn.PostStateMachineEvent ( "up" ); }
      public void PasteBtn_Up () { _pasteBtn.PostStateMachineEvent ( "up" ); }
      public void StickersBar_Hide () { _stickersBar.PostStateMachineEvent ( "hide" ); }
      public void StickersBar_FadeIn () { _stickersBar.PostStateMachineEvent ( "fadeIn" ); }
      public void StickersBar_FadeOut () { _stickersBar.PostStateMachineEvent ( "fadeOut" ); }
      public void TradeBar_Hide () { _tradeBar.PostStateMachineEvent ( "hide" ); }
      public void TradeBar_FadeIn () { _tradeBar.PostStateMachineEvent ( "fadeIn" ); }
      public void TradeBar_FadeOut () { _tradeBar.PostStateMachineEvent ( "fadeOut" ); }
      public void CloseBtn_Up () { _closeBtn.PostStateMachineEvent ( "up" ); }
      public void BackBtn_Up () { _backBtn.PostStateMachineEvent ( "up" ); }
      public void DropdownMenu_ItemDefault () { _dropdownMenu.PostStateMachineEvent ( "item_default" ); }
      public void DropdownMenu_Item5 () { _dropdownMenu.PostStateMachineEvent ( "item_5" ); }
      public void DropdownMenu_Item4 () { _dropdownMenu.PostStateMachineEvent ( "item_4" ); }
      public void DropdownMenu_Item3 () { _dropdownMenu.PostStateMachineEvent ( "item_3" ); }
      public void DropdownMenu_Item2 () { _dropdownMenu.PostStateMachineEvent ( "item_2" ); }
      public void ActiveDropdownMenuBtn_Up () { _activeDropdownMenuBtn.PostStateMachineEvent ( "up" ); }
      public void ErrorMessage_Hide () { _errorMessage.PostStateMachineEvent ( "hide" ); }
      public void ErrorMessage_Show () { _errorMessage.PostStateMachineEvent ( "show" ); }

      /// <summary>
      /// Public fields assigned by InitializeComponents; they stay null until it runs.
      /// </summary>
      public WidgetNode _wallArea;
      public WidgetNode _stickersIgnoreObject;
      public WidgetNode _tradeIgnoreObject;
      public WidgetNode _bottomPanelContainer;
      public ButtonNode _closeBtn;
      public ButtonNode _backBtn;
      public BitmapTextNode _wallNameTxt;
      public ControlNode _dropdownMenu;
      public ControlNode _errorMessage;
      public ControlNode _containerAnimation;
      public LinearLayoutGroupNode _bottomPanel;
      public ButtonNode _activeDropdownMenuBtn;
      public ContainerNode _btnHolder;
      public BitmapTextNode _txtPleaseExit;
      public BitmapTextNode _txtSomethingHappened;
      public ButtonNode _sendMessegeBtn;
      public ButtonNode _stickerBtn;
      public TextBlockEditorNode _inputMessege;
      public LinearLayoutGroupNode _askLayout;
      public ButtonNode _newMessageBtn;
      public ControlNode _newMessageCounter;
      public ButtonNode _pasteBtn;
      public WidgetNode _stickersBar;
      public WidgetNode _tradeBar;
      public LinearLayoutGroupNode _dropdownMenuMessageCounter;
      public ContainerNode _texts;
      public BitmapTextNode _btnNameActiveTxt;
      public MultilineBitmapTextNode _inputFieldTxt;
      public ControlNode _pipe;
      public ButtonNode _askBtn;
      public BitmapTextNode _newMessageCounterTxt;
      public BitmapTextNode _txtPaste;
      public ContainerNode _stickersBarHolder;
      public ScreenAlignmentNode _dimmR;
      public ScreenAlignmentNode _dimmL;
      public ContainerNode _tradeBarHolder;
      public BitmapTextNode _txtAskYour;
      public BitmapTextNode _tabCounterTxt;
      public BitmapTextNode _btnNameActiveTxt_mascot;
      public BitmapTextNode _btnNameActiveTxt_requests;
      public BitmapTextNode _btnNameActiveTxt_bonuses;
      public BitmapTextNode _btnNameActiveTxt_challenges;
      public BitmapTextNode _btnNameActiveTxt_all;
      public ContainerNode _askHolder;

      protected override void InitializeComponents ()
         {
         // Parents are looked up before their children because most later lookups search inside a
         // parent found earlier; moving a child lookup above its parent would call FindById on
         // null.
         _wallArea = _sceneObject.FindById < WidgetNode > ( "wallArea" );
         _stickersIgnoreObject = _sceneObject.FindById < WidgetNode > ( "stickersIgnoreObject" );
         _tradeIgnoreObject = _sceneObject.FindById < WidgetNode > ( "tradeIgnoreObject" );
         _bottomPanelContainer = _sceneObject.FindById < WidgetNode > ( "bottomPanelContainer" );
         _closeBtn = _sceneObject.FindById < ButtonNode > ( "closeBtn" );
         _backBtn = _sceneObject.FindById < ButtonNode > ( "backBtn" );
         _wallNameTxt = _sceneObject.FindById < BitmapTextNode > ( "wallNameTxt" );
         _dropdownMenu = _sceneObject.FindById < ControlNode > ( "dropdownMenu" );
         _errorMessage = _sceneObject.FindById < ControlNode > ( "errorMessage" );
         _containerAnimation = _sceneObject.FindById < ControlNode > ( "containerAnimation" );
         // Searched within the bottom panel container, not the whole scene, so the id only needs
         // to be unique inside that branch.
         _bottomPanel = _bottomPanelContainer.FindById < LinearLayoutGroupNode > ( "bottomPanel" );
         _activeDropdownMenuBtn = _dropdownMenu.FindById < ButtonNode > ( "activeDropdownMenuBtn" );
         _btnHolder = _dropdownMenu.FindById < ContainerNode > ( "btnHolder" );
         _txtPleaseExit = _errorMessage.FindById < BitmapTextNode > ( "txtPleaseExit" );
         _txtSomethingHappened = _errorMessage.FindById < BitmapTextNode > ( "txtSomethingHappened" );
         _sendMessegeBtn = _bottomPanel.FindById < ButtonNode > ( "sendMessegeBtn" );
         _stickerBtn = _bottomPanel.FindById < ButtonNode > ( "stickerBtn" );
         _inputMessege = _bottomPanel.FindById < TextBlockEditorNode > ( "inputMessege" );
         _askLayout = _bottomPanel.FindById < LinearLayoutGroupNode > ( "askLayout" );
         _newMessageBtn = _bottomPanel.FindById < ButtonNode > ( "newMessageBtn" );
         _newMessageCounter = _bottomPanel.FindById < ControlNode > ( "newMessageCounter" );
         _pasteBtn = _bottomPanel.FindById < ButtonNode > ( "pasteBtn" );
         _stickersBar = _bottomPanel.FindById < WidgetNode > ( "stickersBar" );
         _tradeBar = _bottomPanel.FindById < WidgetNode > ( "tradeBar" );
         _dropdownMenuMessageCounter = _activeDropdownMenuBtn.FindById < LinearLayoutGroupNode > ( "dropdownMenuMessageCounter" );
         _texts = _activeDropdownMenuBtn.FindById < ContainerNode > ( "texts" );
         _btnNameActiveTxt = _activeDropdownMenuBtn.FindById < BitmapTextNode > ( "btnNameActiveTxt" );
         _inputFieldTxt = _inputMessege.FindById < MultilineBitmapTextNode > ( "inputFieldTxt" );
         _pipe = _inputMessege.FindById < ControlNode > ( "pipe" );
         _askBtn = _askLayout.FindById < ButtonNode > ( "askBtn" );
         _newMessageCounterTxt = _newMessageCounter.FindById < BitmapTextNode > ( "newMessageCounterTxt" );
         _txtPaste = _pasteBtn.FindById < BitmapTextNode > ( "txtPaste" );
         _stickersBarHolder = _stickersBar.FindById < ContainerNode > ( "stickersBarHolder" );
         _dimmR = _stickersBar.FindById < ScreenAlignmentNode > ( "dimmR" );
         _dimmL = _stickersBar.FindById < ScreenAlignmentNode > ( "dimmL" );
         _tradeBarHolder = _tradeBar.FindById < ContainerNode > ( "tradeBarHolder" );
         _txtAskYour = _tradeBar.FindById < BitmapTextNode > ( "txtAskYour" );
         _tabCounterTxt = _dropdownMenuMessageCounter.FindById < BitmapTextNode > ( "tabCounterTxt" );
         _btnNameActiveTxt_mascot = _texts.FindById < BitmapTextNode > ( "btnNameActiveTxt_mascot" );
         _btnNameActiveTxt_requests = _texts.FindById < BitmapTextNode > ( "btnNameActiveTxt_requests" );
         _btnNameActiveTxt_bonuses = _texts.FindById < BitmapTextNode > ( "btnNameActiveTxt_bonuses" );
         _btnNameActiveTxt_challenges = _texts.FindById < BitmapTextNode > ( "btnNameActiveTxt_challenges" );
         _btnNameActiveTxt_all = _texts.FindById < BitmapTextNode > ( "btnNameActiveTxt_all" );
         _askHolder = _askBtn.FindById < ContainerNode > ( "askHolder" );

         // The base initialization is called only after every field has been assigned.
         base.InitializeComponents ();
         }

      /// <summary>
      /// Each of these label properties reads the text the label currently shows; the constructor
      /// stores them in TabNames, which keeps the text from that moment.
      /// </summary>
      public string BtnNameActiveTxtMascotText => _btnNameActiveTxt_mascot.GetVisualText ();

      public string BtnNameActiveTxtRequestsText => _btnNameActiveTxt_requests.GetVisualText ();

      public string BtnNameActiveTxtBonusesText => _btnNameActiveTxt_bonuses.GetVisualText ();

      public string BtnNameActiveTxtChallengesText => _btnNameActiveTxt_challenges.GetVisualText ();

      public string BtnNameActiveTxtAllText => _btnNameActiveTxt_all.GetVisualText ();
      }
   }
