/*
 * Drives the view of a multi-step crew creation popup. It looks up its scene nodes by id, wires
 * buttons and text inputs to handlers, and exposes events and setters to the code that steps
 * through the flow. Some button taps become public events (continue, close, back, create, tier
 * back and next), while the tooltip toggles and the zooming of the name and description fields are
 * handled here. Name validity gates the continue button, and the soft keyboard's show and hide
 * events, together with a shared zoom-in-end filter, decide when the touch overlay appears. Nearly
 * every visual change is made by posting a named event to a node's state machine, and the clan
 * type is read back from the active state.
 */
using Monosyne.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Input;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Glyph;
using Monosyne.MVC;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.ClanCreating.Model;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Clans.Arena.ClanCreating.View
{

    /// <summary>
    /// Two scene resources are listed, a create scene and an edit scene, while SceneResource names
    /// only the create scene. The ids looked up in InitializeComponents are expected in whichever
    /// scene is loaded.
    /// </summary>
    [MultiSceneResource("Clans/Create/sceneClansCreate@.object", "Clans/Create/sceneClansEdit@.object")]
    [SceneResource("Clans/Create/sceneClansCreate@.object")]
    public class ClanCreatingPopup : PopupV3<Unit>
    {

        /// <summary>
        /// Passed to the WebImageNode built in InitOverviewStep, which shows the chosen logo by URL
        /// on the overview step.
        /// </summary>
        readonly WebImageLoader _webImageLoader;
        /// <summary>
        /// Factory delegate that InitProfileStep calls with an input wrapper and a character limit
        /// to build the name and description inputs.
        /// </summary>
        readonly InputTextWithLimitCounter.Factory _inputTextWithLimitCounter;

        /// <summary>
        /// Holds the logo grid built by CreateAndAddLogoContainer. It is null until that runs, and
        /// RemoveLogoContainer checks for that before removing it.
        /// </summary>
        TableNode _tableNode;
        /// <summary>
        /// A single filter instance is added to both the name and description zoom nodes, so either
        /// zoom-in ending runs OnZoomInEndAnim. Dispose removes it from both.
        /// </summary>
        EventFilterByEventName _zoomInEndEvent;
        InputTextWithLimitCounter _name;
        InputTextWithLimitCounter _description;
        /// <summary>
        /// Mirrors the platform soft keyboard: OnShowingKeyboard sets it and OnHidingKeyboard
        /// clears it. It starts false, so no overlay appears after a zoom-in until a showing event
        /// has arrived.
        /// </summary>
        bool _isKeyboardOpened;
        /// <summary>
        /// Each flag records whether its tooltip was last opened or closed by UpdateTooltipState,
        /// so the next tap posts the opposite event. Both start false, so the first tap opens.
        /// </summary>
        bool _isCrewTooltipShown;
        bool _isTierTooltipShown;

        /// <summary>
        /// Created in InitOverviewStep and given its URL by SetOverviewClanLogo.
        /// </summary>
        WebImageNode _clanLogo;
        /// <summary>
        /// Public references to scene nodes, each assigned once in InitializeComponents. Ids that
        /// repeat under several parents are stored in fields prefixed with the parent's name, such
        /// as _crewTypepublicTypeTxt.
        /// </summary>
        public ControlNode _clansCreate;
        public ControlNode _contentContainer;
        public ControlNode _bgContent;
        public ControlNode _descriptionFieldContainer;
        public ControlNode _nameFieldZoom;
        public BitmapTextNode _profileTxtActiv;
        public BitmapTextNode _logoTxt;
        public BitmapTextNode _settingsTxt;
        public BitmapTextNode _overviewTxt;
        public BitmapTextNode _logoTxtActiv;
        public BitmapTextNode _settingsTxtActiv;
        public BitmapTextNode _overviewTxtActiv;
        public ButtonNode _continueBtn;
        public ButtonNode _backCloseBtn;
        public ContainerNode _imageContainerOverView;
        public ButtonNode _backBtn;
        public WidgetNode _placeItem;
        public ControlNode _overViewCrewType;
        public ControlNode _overViewTierSelect;
        public BitmapTextNode _selectClanLogoTxt;
        public ControlNode _crewType;
        public ControlNode _tierSelect;
        public ButtonNode _tierBackBtn;
        public ButtonNode _tierNextBtn;
        public ButtonNode _crewTypeTooltipBtn;
        public ButtonNode _tierSelectTooltipBtn;
        public ControlNode _tierSelectTooltip;
        public BitmapTextNode _overViewNameTxt;
        public TextBlockEditorNode _overViewDescriptionTxt;
        public ButtonNode _createCrewBtn;
        public ControlNode _bgHero;
        public ButtonNode _closeBtn;
        public ControlNode _creatCrewTxt;
        public ControlNode _touchKeyboardContainer;
        public BitmapTextNode _leftCharactersDescriptionTxt;
        public TextBlockEditorNode _descriptionTxt;
        public BitmapTextNode _descriptionLineTxt;
        public ButtonNode _descriptionDoneBtn;
        public ControlNode _nameFieldContainer;
        public BitmapTextNode _nameLineTxt;
        public ButtonNode _nameDoneBtn;
        public BitmapTextNode _continueTxtBtn;
        public BitmapTextNode _continueInactivTxtBtn;
        public ContainerNode _placeItemsContainerOverView;
        public BitmapTextNode _clanTypeOverviewTxt;
        public BitmapTextNode _clanStatusRequiredOverviewTxt;
        public BitmapTextNode _clanTypeTxt;
        public ControlNode _crewTypeTooltip;
        public BitmapTextNode _minimumStatusReqTxt;
        public MultilineBitmapTextNode _statusRequiredTooltipTxt;
        public WidgetNode _closeTierTooltipBtn;
        public ContainerNode _pipe;
        public BitmapTextNode _createClanTxtBtn;
        public BitmapTextNode _overViewCrewTypepublicTypeTxt;
        public BitmapTextNode _crewTypepublicTypeTxt;
        public BitmapTextNode _overViewCrewTypeprivateTypeTxt;
        public BitmapTextNode _crewTypeprivateTypeTxt;
        public BitmapTextNode _overViewTierSelectbronzeStatusTxt;
        public BitmapTextNode _tierSelectbronzeStatusTxt;
        public BitmapTextNode _overViewTierSelectsilverStatusTxt;
        public BitmapTextNode _tierSelectsilverStatusTxt;
        public BitmapTextNode _overViewTierSelectgoldStatusTxt;
        public BitmapTextNode _tierSelectgoldStatusTxt;
        public BitmapTextNode _overViewTierSelectplatinumStatusTxt;
        public BitmapTextNode _tierSelectplatinumStatusTxt;
        public BitmapTextNode _overViewTierSelectdiamondStatusTxt;
        public BitmapTextNode _tierSelectdiamondStatusTxt;
        public BitmapTextNode _overViewTierSelectroyalDiamondStatusTxt;
        public BitmapTextNode _tierSelectroyalDiamondStatusTxt;
        public BitmapTextNode _overViewTierSelectblackDiamondStatusTxt;
        public BitmapTextNode _tierSelectblackDiamondStatusTxt;
        public ButtonNode _keyboardTouch;
        public ContainerNode _descriptionTxtpipe;
        public TextLineEditorNode _nameTxt;
        public BitmapTextNode _leftCharactersNameTxt;
        public ControlNode _tooltipTxt;
        public WidgetNode _closeCrewTypeTooltipBtn;
        public BitmapTextNode _descriptionDoneBtncontinueTxtBtn;
        public BitmapTextNode _nameDoneBtncontinueTxtBtn;
        public BitmapTextNode _descriptionDoneBtncontinueInactivTxtBtn;
        public BitmapTextNode _nameDoneBtncontinueInactivTxtBtn;
        public ContainerNode _nameTxtpipe;
        public MultilineBitmapTextNode _openClanTypeTooltipTxt;
        public MultilineBitmapTextNode _privatClanTypeTooltipTxt;

        /// <summary>
        /// Each event starts with an empty handler, so invoking it with no outside subscribers does
        /// nothing instead of failing on null.
        /// </summary>
        public event Action ContinueBtnClicked = () => { };
        public event Action CloseBtnClicked = () => { };
        public event Action BackBtnClicked = () => { };
        public event Action CreateBtnClicked = () => { };
        public event Action TierBackBtnClicked = () => { };
        public event Action TierNextBtnClicked = () => { };

        public ClanCreatingPopup(ContainerNode node,
            IHierarchicContentManager contentManager,
            InputTextWithLimitCounter.Factory inputTextWithLimitCounter,
            WebImageLoader webImageLoader)
            : base(node, contentManager)
        {

            // The node fields used from here on are assigned only in InitializeComponents, so
            // those lookups must already have run when this body executes.
            _inputTextWithLimitCounter = inputTextWithLimitCounter;
            _webImageLoader = webImageLoader;

            // Subscribe covers the navigation and done buttons. The tooltip, text-input and logo
            // wiring lives in the three Init methods that follow.
            Subscribe();

            InitProfileStep();
            InitSettingsStep();
            InitOverviewStep();

            // Must run after InitProfileStep, because it reads _name.Text and _name is null until
            // that step creates it. An empty or blank name starts the button disabled.
            UpdateCountinueBtnState();
            // Posts "show" to the root node once all handlers are attached.
            ClansCreate_Show();
        }

        /// <summary>
        /// Routes button taps either to local handlers or to the public events. The close and
        /// back-close buttons share ClosePopup, so both close the popup the same way the platform
        /// back button does.
        /// </summary>
        void Subscribe()
        {
            _continueBtn.Clicked += OnContinueBtnClicked;
            _closeBtn.Clicked += ClosePopup;
            _backCloseBtn.Clicked += ClosePopup;
            // These buttons have no local logic and only forward the tap to the matching public
            // event.
            _backBtn.Clicked += () => BackBtnClicked.Invoke();
            _createCrewBtn.Clicked += () => CreateBtnClicked.Invoke();

            _tierBackBtn.Clicked += () => TierBackBtnClicked.Invoke();
            _tierNextBtn.Clicked += () => TierNextBtnClicked.Invoke();

            _nameDoneBtn.Clicked += OnNameInputDoneClicked;
            _descriptionDoneBtn.Clicked += OnDescriptionInputDoneClicked;
        }

        /// <summary>
        /// Removal works because a delegate built from the same method group on this instance
        /// compares equal to the one added in Subscribe. Dispose calls this.
        /// </summary>
        void UnSubscribe()
        {
            _continueBtn.Clicked -= OnContinueBtnClicked;
            _closeBtn.Clicked -= ClosePopup;
            _backCloseBtn.Clicked -= ClosePopup;
            _nameDoneBtn.Clicked -= OnNameInputDoneClicked;
            _descriptionDoneBtn.Clicked -= OnDescriptionInputDoneClicked;
        }

        /// <summary>
        /// The tooltip button and a tap on the tooltip's close widget run the same toggle, so
        /// either one keeps the shown flag in step with the posted open and close events.
        /// </summary>
        void InitSettingsStep()
        {
            _crewTypeTooltipBtn.Clicked += OnCrewButtonClicked;
            _closeCrewTypeTooltipBtn.TouchEvent += (w, e) =>
            {
                // FilterEvent<TapEvent> passes on only tap events from the raw touch stream, so
                // other touches on the close widget are ignored.
                e.FilterEvent<TapEvent>(OnCrewButtonClicked);
            };

            _tierSelectTooltipBtn.Clicked += OnTierButtonClicked;
            _closeTierTooltipBtn.TouchEvent += (w, e) =>
            {
                e.FilterEvent<TapEvent>(OnTierButtonClicked);
            };
        }

        /// <summary>
        /// Builds the logo image node in code and places it in the overview container, where
        /// SetOverviewClanLogo later sets its URL.
        /// </summary>
        void InitOverviewStep()
        {
            _clanLogo = new WebImageNode(_placeItemsContainerOverView.Game, _webImageLoader, true);
            _placeItemsContainerOverView.AddChild(_clanLogo);
        }

        /// <summary>
        /// Toggles the tier tooltip through UpdateTooltipState, using its own flag.
        /// </summary>
        void OnTierButtonClicked()
        {
            UpdateTooltipState(TierSelectTooltip_OpenTooltip,
                TierSelectTooltip_CloseTooltip,
                ref _isTierTooltipShown);
        }

        /// <summary>
        /// Toggles the crew type tooltip the same way, with a separate flag so the two tooltips
        /// never share state.
        /// </summary>
        void OnCrewButtonClicked()
        {
            UpdateTooltipState(CrewTypeTooltip_OpenTooltip,
                CrewTypeTooltip_CloseTooltip,
                ref _isCrewTooltipShown);
        }

        /// <summary>
        /// Posts open or close depending on the passed flag, then flips the flag through ref so the
        /// caller's field holds the new state. Example: with _isTierTooltipShown false, a tap posts
        /// "openTooltip" and sets the flag to true; the next tap posts "closeTooltip" and sets it
        /// back to false.
        /// </summary>
        void UpdateTooltipState(Action openTooltipCallback,
            Action closeTooltipCallback,
            ref bool isShown)
        {
            if (isShown)
            {
                closeTooltipCallback();
            }
            else
            {
                openTooltipCallback();
            }

            isShown = !isShown;
        }

        /// <summary>
        /// Creates the name input with a 15-character limit and the description input with 150,
        /// each wrapping its editor node. Only the name input drives validation through
        /// InputTextChanged. Both inputs zoom their field in when clicked, zoom out when input is
        /// done, and push the remaining count into their counter text.
        /// </summary>
        void InitProfileStep()
        {
            _name = _inputTextWithLimitCounter(new LineInputText(_nameTxt), 15);
            _name.InputTextChanged += OnNameInputTextChanged;
            _name.InputTextClicked += NameFieldZoom_ZoomIn;
            _name.DoneInput += PlayZoomOut;
            _name.LimitCounterUpdated += count => UpdateLimitCharactersCounter(_leftCharactersNameTxt, count);

            _description = _inputTextWithLimitCounter(new BlockInputText(_descriptionTxt), 150);
            _description.LimitCounterUpdated += count => UpdateLimitCharactersCounter(_leftCharactersDescriptionTxt, count);
            _description.InputTextClicked += DescriptionFieldContainer_ZoomIn;
            _description.DoneInput += PlayZoomOut;

            // The counters start at the full limits, 15 and 150, before any LimitCounterUpdated
            // event arrives.
            UpdateLimitCharactersCounter(_leftCharactersNameTxt, 15);
            UpdateLimitCharactersCounter(_leftCharactersDescriptionTxt, 150);

            // The touch overlay button ends editing: it zooms out whichever field is zoomed in and
            // hides the soft keyboard.
            _keyboardTouch.Clicked += () =>
            {
                PlayZoomOut();
                Game.Platform.SoftInput.Hide();
            };

            // Filters the zoom nodes' events by name, so only the end of the zoom-in animation
            // reaches OnZoomInEndAnim.
            _zoomInEndEvent = new EventFilterByEventName("zoomInEndAnim", OnZoomInEndAnim);

            _nameFieldZoom.EventFilters.Add(_zoomInEndEvent);
            _descriptionFieldContainer.EventFilters.Add(_zoomInEndEvent);

            // These handlers are detached in Dispose, so the platform's SoftInput does not keep
            // referring to this popup afterwards.
            Game.Platform.SoftInput.ShowingKeyboard += OnShowingKeyboard;
            Game.Platform.SoftInput.HidingKeyboard += OnHidingKeyboard;
        }

        void OnShowingKeyboard()
        {
            _isKeyboardOpened = true;
        }

        void OnHidingKeyboard()
        {
            _isKeyboardOpened = false;
        }

        /// <summary>
        /// Shows the touch overlay only if the soft keyboard is already open when the zoom-in
        /// animation ends. A keyboard that opens afterwards only sets the flag and does not show
        /// the overlay.
        /// </summary>
        void OnZoomInEndAnim()
        {
            if (_isKeyboardOpened)
            {
                TouchKeyboardContainer_ShowTouch();
            }
        }

        /// <summary>
        /// Zooms out only a field whose state machine is in a zoom-in state, then returns the
        /// overlay to its default state. When neither field is zoomed in, only the overlay reset
        /// happens.
        /// </summary>
        void PlayZoomOut()
        {
            if (IsNodeInState(_nameFieldZoom, "zoomIn"))
            {
                NameFieldZoom_ZoomOut();
            }

            if (IsNodeInState(_descriptionFieldContainer, "zoomIn"))
            {
                DescriptionFieldContainer_ZoomOut();
            }

            TouchKeyboardContainer_Default();
        }

        /// <summary>
        /// Reads the id of the first active state and compares its start ordinally and
        /// case-sensitively. Example: an active id "zoomIn" matches "zoomIn" and "zoomOut" does
        /// not. With no active state the id is null and the result is false.
        /// </summary>
        bool IsNodeInState(ControlNode node, string state)
        {
            // Only the first active state is checked, so when several states are active the result
            // depends on their order.
            var stateId = node.StateMachine.GetActiveStates().FirstOrDefault()?.Id;
            return stateId != null && stateId.StartsWith(state, StringComparison.Ordinal);
        }

        /// <summary>
        /// Shows the remaining-character count as plain digits, for example 15 before any name is
        /// typed.
        /// </summary>
        void UpdateLimitCharactersCounter(BitmapTextNode limitTxt, int count)
        {
            limitTxt.TextRenderer.Text = count.ToString();
        }

        /// <summary>
        /// Each name change re-checks the continue button and posts "correct", clearing any
        /// incorrect marking left by a failed continue.
        /// </summary>
        void OnNameInputTextChanged()
        {
            UpdateCountinueBtnState();
            NameFieldContainer_Correct();
        }

        void UpdateCountinueBtnState()
        {
            // A continue button disabled here is still wired to OnContinueBtnClicked, which
            // repeats the same check.
            if (!IsNameValid(_name.Text))
            {
                ContinueBtn_Disable();
            }
            else
            {
                ContinueBtn_Up();
            }
        }

        /// <summary>
        /// A name counts only if it has a non-whitespace character. Null, "" and "   " fail, while
        /// " Ab " passes; the trimmed form is used only for this test.
        /// </summary>
        bool IsNameValid(string name)
        {
            return !string.IsNullOrEmpty(name) && (name.Trim().Length > 0);
        }

        /// <summary>
        /// Checks again at tap time. An invalid name marks the field incorrect and the event is not
        /// raised.
        /// </summary>
        void OnContinueBtnClicked()
        {
            if (!IsNameValid(_name.Text))
            {
                NameFieldContainer_Incorrect();
                return;
            }

            ContinueBtnClicked();
        }

        /// <summary>
        /// Reads and writes the editor's text directly. Setting an empty string leaves the current
        /// text as it is, so the setter cannot clear the field; any other value, null included, is
        /// assigned.
        /// </summary>
        public string NameText
        {
            get { return _nameTxt.EditableText.Text; }
            set
            {
                if (value != string.Empty)
                {
                    _nameTxt.EditableText.Text = value;
                }
            }
        }

        /// <summary>
        /// Follows the same rule as NameText: an empty value is ignored.
        /// </summary>
        public string DescriptionText
        {
            get { return _descriptionTxt.EditableText.Text; }
            set
            {
                if (value != string.Empty)
                {
                    _descriptionTxt.EditableText.Text = value;
                }
            }
        }

        /// <summary>
        /// Ends input on the name wrapper; the zoom-out is bound to its DoneInput event in
        /// InitProfileStep.
        /// </summary>
        void OnNameInputDoneClicked()
        {
            _name.SetInputDone();
        }

        void OnDescriptionInputDoneClicked()
        {
            _description.SetInputDone();
        }

        /// <summary>
        /// Any value other than Invite shows the open type. The settings and overview displays
        /// receive matching events, so they stay in step.
        /// </summary>
        public void SetClanType(ClanType type)
        {
            if (type == ClanType.Invite)
            {
                CrewType_Invite();
                OverViewCrewType_Invite();
            }
            else
            {
                CrewType_Open();
                OverViewCrewType_Open();
            }
        }

        /// <summary>
        /// Reads the choice back from the settings node only. A state id starting with "invite"
        /// gives Invite; anything else, including no active state, gives Open.
        /// </summary>
        public ClanType GetClanType()
        {
            return IsNodeInState(_crewType, "invite")
                ? ClanType.Invite
                : ClanType.Open;
        }

        /// <summary>
        /// Sends the tier's enum name, as ToString gives it, as a parameter event to both the
        /// settings and overview tier nodes, so both show the same tier.
        /// </summary>
        public void SetTier(LoyaltyStatus tier)
        {
            _tierSelect.StateMachine.SendEvent(new ParamEvent<string>(tier.ToString()));
            _overViewTierSelect.StateMachine.SendEvent(new ParamEvent<string>(tier.ToString()));
        }

        /// <summary>
        /// The overview setters write straight to their display nodes and leave the editable name
        /// and description fields untouched.
        /// </summary>
        public void SetOverviewName(string text)
        {
            _overViewNameTxt.TextLineRenderer.Text = text;
        }

        public void SetOverviewDescription(string text)
        {
            _overViewDescriptionTxt.EditableText.Text = text;
        }

        public void SetOverviewClanLogo(string url)
        {
            _clanLogo.Url = url;
        }

        /// <summary>
        /// Builds the logo grid, binds the wrapped model, initializes the grid, and only then
        /// attaches it under _placeItem.
        /// </summary>
        public void CreateAndAddLogoContainer(DataViewBindingEx binding,
            WrappedListModel<ClanLogoViewModel> wrappedLogoModels,
            int itemsPerRow,
            int itemsPerColumn)
        {
            _tableNode = CreateLogoTableNode(binding,
                itemsPerRow,
                itemsPerColumn);
            // The data model is assigned before Initialize is called on the table.
            _tableNode.DataModel = wrappedLogoModels;
            _tableNode.Initialize();

            _placeItem.AddChild(_tableNode);
        }

        /// <summary>
        /// Sizes the table to _placeItem and splits it into equal cells. Example: a 600 by 400 area
        /// with itemsPerRow 3 and itemsPerColumn 4 gives columns 200 wide and rows 100 high. Both
        /// counts must be positive.
        /// </summary>
        TableNode CreateLogoTableNode(DataViewBindingEx binding,
            int itemsPerRow,
            int itemsPerColumn)
        {
            var tableNode = ModelViewUtils.CreateTableNode(Game,
                binding,
                _placeItem.BoundingRect.Size(),
                1f);

            tableNode.DefaultRowHeight = _placeItem.BoundingRect.Height / itemsPerColumn;
            tableNode.DefaultRowResizeMode = ResizeMode.FillParent;
            tableNode.DefaultColumnWidth = _placeItem.BoundingRect.Width / itemsPerRow;
            tableNode.DefaultColumnResizeMode = ResizeMode.FillParent;

            return tableNode;
        }

        /// <summary>
        /// Does nothing when no grid has been created.
        /// </summary>
        public void RemoveLogoContainer()
        {
            if (_tableNode != null)
            {
                _placeItem.RemoveChild(_tableNode, ComponentRemoveMode.RemoveAndDispose);
                _tableNode.Dispose();
            }
        }

        /// <summary>
        /// The platform back button closes the popup exactly like the close buttons.
        /// </summary>
        protected override void OnBackButton()
        {
            ClosePopup();
        }

        /// <summary>
        /// Hides the soft keyboard first so it is not left open, then closes with Unit.Nothing as
        /// the result, and only then raises CloseBtnClicked for listeners.
        /// </summary>
        public void ClosePopup()
        {
            Game.Platform.SoftInput.Hide();
            DoClose(Unit.Nothing);
            CloseBtnClicked.Invoke();
        }

        /// <summary>
        /// Detaches handlers and disposes the two inputs before the base class disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _crewTypeTooltipBtn.Clicked -= OnCrewButtonClicked;
                _tierSelectTooltipBtn.Clicked -= OnTierButtonClicked;
                // The text-change handler is removed before the name wrapper is disposed.
                _name.InputTextChanged -= OnNameInputTextChanged;
                _name.Dispose();
                _description.Dispose();
                UnSubscribe();

                // The shared filter instance was added to two nodes, so it has to be removed from
                // each of them.
                _nameFieldZoom.EventFilters.Remove(_zoomInEndEvent);
                _descriptionFieldContainer.EventFilters.Remove(_zoomInEndEvent);

                Game.Platform.SoftInput.ShowingKeyboard -= OnShowingKeyboard;
                Game.Platform.SoftInput.HidingKeyboard -= OnHidingKeyboard;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each helper below posts one named event to one node's state machine. The strings must
        /// match the event names defined in the scene, because nothing here checks them.
        /// </summary>
        public void ClansCreate_Default()
        { _clansCreate.PostStateMachineEvent("default"); }
        
        public void ClansCreate_Show()
        { _clansCreate.PostStateMachineEvent("show"); }
        
        public void ContentContainer_Profile()
        { _contentContainer.PostStateMachineEvent("profile"); }
        
        public void ContentContainer_Logo()
        { _contentContainer.PostStateMachineEvent("logo"); }
        
        public void ContentContainer_Settings()
        { _contentContainer.PostStateMachineEvent("settings"); }
        
        public void ContentContainer_Overview()
        { _contentContainer.PostStateMachineEvent("overview"); }
        
        public void BgContent_Default()
        { _bgContent.PostStateMachineEvent("default"); }
        
        public void BgContent_BgZoomIn()
        { _bgContent.PostStateMachineEvent("bgZoomIn"); }
        
        public void BgContent_BgZoomOut()
        { _bgContent.PostStateMachineEvent("bgZoomOut"); }
        
        public void BgHero_Default()
        { _bgHero.PostStateMachineEvent("default"); }
        
        public void BgHero_HideHero()
        { _bgHero.PostStateMachineEvent("hideHero"); }
        
        public void CloseBtn_Up()
        { _closeBtn.PostStateMachineEvent("up"); }
        
        public void CreatCrewTxt_CreateCrew()
        { _creatCrewTxt.PostStateMachineEvent("createCrew"); }
        
        public void CreatCrewTxt_ReviewCrew()
        { _creatCrewTxt.PostStateMachineEvent("reviewCrew"); }
        
        public void TouchKeyboardContainer_Default()
        { _touchKeyboardContainer.PostStateMachineEvent("default"); }
        
        public void TouchKeyboardContainer_ShowTouch()
        { _touchKeyboardContainer.PostStateMachineEvent("showTouch"); }
        
        public void KeyboardTouch_Up()
        { _keyboardTouch.PostStateMachineEvent("up"); }
        
        public void DescriptionFieldContainer_Default()
        { _descriptionFieldContainer.PostStateMachineEvent("default"); }
        
        public void DescriptionFieldContainer_ZoomIn()
        { _descriptionFieldContainer.PostStateMachineEvent("zoomIn"); }
        
        public void DescriptionFieldContainer_ZoomOut()
        { _descriptionFieldContainer.PostStateMachineEvent("zoomOut"); }
        
        public void DescriptionFieldContainer_CoverUp()
        { _descriptionFieldContainer.PostStateMachineEvent("coverUp"); }
        
        public void DescriptionDoneBtn_Up()
        { _descriptionDoneBtn.PostStateMachineEvent("up"); }
        
        public void DescriptionDoneBtn_Disable()
        { _descriptionDoneBtn.PostStateMachineEvent("disable"); }
        
        public void NameFieldZoom_Default()
        { _nameFieldZoom.PostStateMachineEvent("default"); }
        
        public void NameFieldZoom_ZoomIn()
        { _nameFieldZoom.PostStateMachineEvent("zoomIn"); }
        
        public void NameFieldZoom_ZoomOut()
        { _nameFieldZoom.PostStateMachineEvent("zoomOut"); }
        
        public void NameFieldContainer_Correct()
        { _nameFieldContainer.PostStateMachineEvent("correct"); }
        
        public void NameFieldContainer_Incorrect()
        { _nameFieldContainer.PostStateMachineEvent("incorrect"); }
        
        public void NameFieldContainer_CoverUp()
        { _nameFieldContainer.PostStateMachineEvent("coverUp"); }
        
        public void NameDoneBtn_Up()
        { _nameDoneBtn.PostStateMachineEvent("up"); }
        
        public void NameDoneBtn_Disable()
        { _nameDoneBtn.PostStateMachineEvent("disable"); }
        
        public void ContinueBtn_Up()
        { _continueBtn.PostStateMachineEvent("up"); }
        
        public void ContinueBtn_Disable()
        { _continueBtn.PostStateMachineEvent("disable"); }
        
        public void BackCloseBtn_Up()
        { _backCloseBtn.PostStateMachineEvent("up"); }
        
        public void BackBtn_Up()
        { _backBtn.PostStateMachineEvent("up"); }
        
        public void OverViewCrewType_Open()
        { _overViewCrewType.PostStateMachineEvent("open"); }
        
        public void OverViewCrewType_Invite()
        { _overViewCrewType.PostStateMachineEvent("invite"); }
        
        /// <summary>
        /// Tier events use capitalized names, unlike the lowercase events posted to the other
        /// nodes.
        /// </summary>
        public void OverViewTierSelect_Bronze()
        { _overViewTierSelect.PostStateMachineEvent("Bronze"); }
        
        public void OverViewTierSelect_Silver()
        { _overViewTierSelect.PostStateMachineEvent("Silver"); }
        
        public void OverViewTierSelect_Gold()
        { _overViewTierSelect.PostStateMachineEvent("Gold"); }
        
        public void OverViewTierSelect_Platinum()
        { _overViewTierSelect.PostStateMachineEvent("Platinum"); }
        
        public void OverViewTierSelect_Diamond()
        { _overViewTierSelect.PostStateMachineEvent("Diamond"); }
        
        public void OverViewTierSelect_RoyalDiamond()
        { _overViewTierSelect.PostStateMachineEvent("RoyalDiamond"); }
        
        public void OverViewTierSelect_BlackDiamond()
        { _overViewTierSelect.PostStateMachineEvent("BlackDiamond"); }
        
        public void CrewType_Open()
        { _crewType.PostStateMachineEvent("open"); }
        
        public void CrewType_Invite()
        { _crewType.PostStateMachineEvent("invite"); }
        
        public void CrewTypeTooltip_Default()
        { _crewTypeTooltip.PostStateMachineEvent("default"); }
        
        public void CrewTypeTooltip_OpenTooltip()
        { _crewTypeTooltip.PostStateMachineEvent("openTooltip"); }
        
        public void CrewTypeTooltip_CloseTooltip()
        { _crewTypeTooltip.PostStateMachineEvent("closeTooltip"); }
        
        public void TooltipTxt_Open()
        { _tooltipTxt.PostStateMachineEvent("open"); }
        
        public void TooltipTxt_Invite()
        { _tooltipTxt.PostStateMachineEvent("invite"); }
        
        public void TierSelect_Bronze()
        { _tierSelect.PostStateMachineEvent("Bronze"); }
        
        public void TierSelect_Silver()
        { _tierSelect.PostStateMachineEvent("Silver"); }
        
        public void TierSelect_Gold()
        { _tierSelect.PostStateMachineEvent("Gold"); }
        
        public void TierSelect_Platinum()
        { _tierSelect.PostStateMachineEvent("Platinum"); }
        
        public void TierSelect_Diamond()
        { _tierSelect.PostStateMachineEvent("Diamond"); }
        
        public void TierSelect_RoyalDiamond()
        { _tierSelect.PostStateMachineEvent("RoyalDiamond"); }
        
        public void TierSelect_BlackDiamond()
        { _tierSelect.PostStateMachineEvent("BlackDiamond"); }
        
        public void TierBackBtn_Up()
        { _tierBackBtn.PostStateMachineEvent("up"); }
        
        public void TierNextBtn_Up()
        { _tierNextBtn.PostStateMachineEvent("up"); }
        
        public void CrewTypeTooltipBtn_Up()
        { _crewTypeTooltipBtn.PostStateMachineEvent("up"); }
        
        public void TierSelectTooltipBtn_Up()
        { _tierSelectTooltipBtn.PostStateMachineEvent("up"); }
        
        public void TierSelectTooltip_Default()
        { _tierSelectTooltip.PostStateMachineEvent("default"); }
        
        public void TierSelectTooltip_OpenTooltip()
        { _tierSelectTooltip.PostStateMachineEvent("openTooltip"); }
        
        public void TierSelectTooltip_CloseTooltip()
        { _tierSelectTooltip.PostStateMachineEvent("closeTooltip"); }
        
        public void CreateCrewBtn_Up()
        { _createCrewBtn.PostStateMachineEvent("up"); }


        /// <summary>
        /// Finds nodes top-down from the scene root, each one searched under a parent found
        /// earlier, so a parent's lookup must stay ahead of its children's. Ids such as "pipe",
        /// "publicTypeTxt" and "continueTxtBtn" occur under several parents, so each is searched
        /// within one specific parent and stored in its own field.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The root node; every other lookup descends from it.
            _clansCreate = _sceneObject.FindById<ControlNode>("clansCreate");
            _contentContainer = _clansCreate.FindById<ControlNode>("contentContainer");
            _bgContent = _contentContainer.FindById<ControlNode>("bgContent");
            _descriptionFieldContainer = _contentContainer.FindById<ControlNode>("descriptionFieldContainer");
            _nameFieldZoom = _contentContainer.FindById<ControlNode>("nameFieldZoom");
            _profileTxtActiv = _contentContainer.FindById<BitmapTextNode>("profileTxtActiv");
            _logoTxt = _contentContainer.FindById<BitmapTextNode>("logoTxt");
            _settingsTxt = _contentContainer.FindById<BitmapTextNode>("settingsTxt");
            _overviewTxt = _contentContainer.FindById<BitmapTextNode>("overviewTxt");
            _logoTxtActiv = _contentContainer.FindById<BitmapTextNode>("logoTxtActiv");
            _settingsTxtActiv = _contentContainer.FindById<BitmapTextNode>("settingsTxtActiv");
            _overviewTxtActiv = _contentContainer.FindById<BitmapTextNode>("overviewTxtActiv");
            _continueBtn = _contentContainer.FindById<ButtonNode>("ContinueBtn");
            _backCloseBtn = _contentContainer.FindById<ButtonNode>("backCloseBtn");
            _imageContainerOverView = _contentContainer.FindById<ContainerNode>("imageContainerOverView");
            _backBtn = _contentContainer.FindById<ButtonNode>("backBtn");
            _placeItem = _contentContainer.FindById<WidgetNode>("PlaceItem");
            _overViewCrewType = _contentContainer.FindById<ControlNode>("overViewCrewType");
            _overViewTierSelect = _contentContainer.FindById<ControlNode>("overViewTierSelect");
            _selectClanLogoTxt = _contentContainer.FindById<BitmapTextNode>("selectClanLogoTxt");
            _crewType = _contentContainer.FindById<ControlNode>("crewType");
            _tierSelect = _contentContainer.FindById<ControlNode>("tierSelect");
            _tierBackBtn = _contentContainer.FindById<ButtonNode>("tierBackBtn");
            _tierNextBtn = _contentContainer.FindById<ButtonNode>("tierNextBtn");
            _crewTypeTooltipBtn = _contentContainer.FindById<ButtonNode>("crewTypeTooltipBtn");
            _tierSelectTooltipBtn = _contentContainer.FindById<ButtonNode>("tierSelectTooltipBtn");
            _tierSelectTooltip = _contentContainer.FindById<ControlNode>("tierSelectTooltip");
            _overViewNameTxt = _contentContainer.FindById<BitmapTextNode>("overViewNameTxt");
            _overViewDescriptionTxt = _contentContainer.FindById<TextBlockEditorNode>("overViewDescriptionTxt");
            _createCrewBtn = _contentContainer.FindById<ButtonNode>("createCrewBtn");
            _bgHero = _bgContent.FindById<ControlNode>("bgHero");
            _closeBtn = _bgContent.FindById<ButtonNode>("closeBtn");
            _creatCrewTxt = _bgContent.FindById<ControlNode>("creatCrewTxt");
            _touchKeyboardContainer = _bgContent.FindById<ControlNode>("touchKeyboardContainer");
            _leftCharactersDescriptionTxt = _descriptionFieldContainer.FindById<BitmapTextNode>("leftCharactersDescriptionTxt");
            _descriptionTxt = _descriptionFieldContainer.FindById<TextBlockEditorNode>("descriptionTxt");
            _descriptionLineTxt = _descriptionFieldContainer.FindById<BitmapTextNode>("descriptionLineTxt");
            _descriptionDoneBtn = _descriptionFieldContainer.FindById<ButtonNode>("descriptionDoneBtn");
            _nameFieldContainer = _nameFieldZoom.FindById<ControlNode>("nameFieldContainer");
            _nameLineTxt = _nameFieldZoom.FindById<BitmapTextNode>("nameLineTxt");
            _nameDoneBtn = _nameFieldZoom.FindById<ButtonNode>("nameDoneBtn");
            _continueTxtBtn = _continueBtn.FindById<BitmapTextNode>("continueTxtBtn");
            _continueInactivTxtBtn = _continueBtn.FindById<BitmapTextNode>("continueInactivTxtBtn");
            _placeItemsContainerOverView = _imageContainerOverView.FindById<ContainerNode>("PlaceItemsContainerOverView");
            _clanTypeOverviewTxt = _overViewCrewType.FindById<BitmapTextNode>("clanTypeOverviewTxt");
            _clanStatusRequiredOverviewTxt = _overViewTierSelect.FindById<BitmapTextNode>("clanStatusRequiredOverviewTxt");
            _clanTypeTxt = _crewType.FindById<BitmapTextNode>("clanTypeTxt");
            _crewTypeTooltip = _crewType.FindById<ControlNode>("crewTypeTooltip");
            _minimumStatusReqTxt = _tierSelect.FindById<BitmapTextNode>("minimumStatusReqTxt");
            _statusRequiredTooltipTxt = _tierSelectTooltip.FindById<MultilineBitmapTextNode>("statusRequiredTooltipTxt");
            _closeTierTooltipBtn = _tierSelectTooltip.FindById<WidgetNode>("closeTierTooltipBtn");
            _pipe = _overViewDescriptionTxt.FindById<ContainerNode>("pipe");
            _createClanTxtBtn = _createCrewBtn.FindById<BitmapTextNode>("createClanTxtBtn");
            _overViewCrewTypepublicTypeTxt = _overViewCrewType.FindById<BitmapTextNode>("publicTypeTxt");
            _crewTypepublicTypeTxt = _crewType.FindById<BitmapTextNode>("publicTypeTxt");
            _overViewCrewTypeprivateTypeTxt = _overViewCrewType.FindById<BitmapTextNode>("privateTypeTxt");
            _crewTypeprivateTypeTxt = _crewType.FindById<BitmapTextNode>("privateTypeTxt");
            _overViewTierSelectbronzeStatusTxt = _overViewTierSelect.FindById<BitmapTextNode>("bronzeStatusTxt");
            _tierSelectbronzeStatusTxt = _tierSelect.FindById<BitmapTextNode>("bronzeStatusTxt");
            _overViewTierSelectsilverStatusTxt = _overViewTierSelect.FindById<BitmapTextNode>("silverStatusTxt");
            _tierSelectsilverStatusTxt = _tierSelect.FindById<BitmapTextNode>("silverStatusTxt");
            _overViewTierSelectgoldStatusTxt = _overViewTierSelect.FindById<BitmapTextNode>("goldStatusTxt");
            _tierSelectgoldStatusTxt = _tierSelect.FindById<BitmapTextNode>("goldStatusTxt");
            _overViewTierSelectplatinumStatusTxt = _overViewTierSelect.FindById<BitmapTextNode>("platinumStatusTxt");
            _tierSelectplatinumStatusTxt = _tierSelect.FindById<BitmapTextNode>("platinumStatusTxt");
            _overViewTierSelectdiamondStatusTxt = _overViewTierSelect.FindById<BitmapTextNode>("diamondStatusTxt");
            _tierSelectdiamondStatusTxt = _tierSelect.FindById<BitmapTextNode>("diamondStatusTxt");
            _overViewTierSelectroyalDiamondStatusTxt = _overViewTierSelect.FindById<BitmapTextNode>("royalDiamondStatusTxt");
            _tierSelectroyalDiamondStatusTxt = _tierSelect.FindById<BitmapTextNode>("royalDiamondStatusTxt");
            _overViewTierSelectblackDiamondStatusTxt = _overViewTierSelect.FindById<BitmapTextNode>("blackDiamondStatusTxt");
            _tierSelectblackDiamondStatusTxt = _tierSelect.FindById<BitmapTextNode>("blackDiamondStatusTxt");
            _keyboardTouch = _touchKeyboardContainer.FindById<ButtonNode>("keyboardTouch");
            _descriptionTxtpipe = _descriptionTxt.FindById<ContainerNode>("pipe");
            _nameTxt = _nameFieldContainer.FindById<TextLineEditorNode>("nameTxt");
            _leftCharactersNameTxt = _nameFieldContainer.FindById<BitmapTextNode>("leftCharactersNameTxt");
            _tooltipTxt = _crewTypeTooltip.FindById<ControlNode>("tooltipTxt");
            _closeCrewTypeTooltipBtn = _crewTypeTooltip.FindById<WidgetNode>("closeCrewTypeTooltipBtn");
            _descriptionDoneBtncontinueTxtBtn = _descriptionDoneBtn.FindById<BitmapTextNode>("continueTxtBtn");
            _nameDoneBtncontinueTxtBtn = _nameDoneBtn.FindById<BitmapTextNode>("continueTxtBtn");
            _descriptionDoneBtncontinueInactivTxtBtn = _descriptionDoneBtn.FindById<BitmapTextNode>("continueInactivTxtBtn");
            _nameDoneBtncontinueInactivTxtBtn = _nameDoneBtn.FindById<BitmapTextNode>("continueInactivTxtBtn");
            _nameTxtpipe = _nameTxt.FindById<ContainerNode>("pipe");
            _openClanTypeTooltipTxt = _tooltipTxt.FindById<MultilineBitmapTextNode>("openClanTypeTooltipTxt");
            _privatClanTypeTooltipTxt = _tooltipTxt.FindById<MultilineBitmapTextNode>("privatClanTypeTooltipTxt");
            // The base InitializeComponents runs only after all of these lookups are done.
            base.InitializeComponents();
        }
    }
}
