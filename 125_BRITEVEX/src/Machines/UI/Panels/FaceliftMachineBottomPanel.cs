/*
 * Drives a slot machine's bottom bar scene. It looks up the scene's nodes and routes touches on
 * the bet, max bet, paytable, spin and autospin buttons through one shared long-tap filter into
 * public events. It changes each node's look by posting named state machine events. Win and total
 * bet texts exist once per orientation and are held in two BottomPanelContext objects: setters
 * write both, while getters read the one chosen by ChangeOrientation. A long press on spin raises
 * InvokePanel, IAutoSpin.Show opens the autospin panel and arms a touch hook, and choosing an
 * entry raises AutoSpin and closes the panel again.
 */
using Navigator = BRITEVEX.Arena.Navigator;
namespace BRITEVEX.Machines.UI.Panels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ContentSystem.Scenes;
    using Core.Utils;
    using Monosyne.Components;
    using Monosyne.Content;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Renderers;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.Screen;
    using SF.Common.UI;
    using BRITEVEX.CommonViews.Items;
    using BRITEVEX.Machines.Slots.Components.Autospins;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

    /// <summary>
    /// Binds the class to its V3 scene object; the multi-scene attribute lists two paths for the
    /// same scene name.
    /// </summary>
    [MultiSceneResource(SceneVersion.V3, new[] { "BottomBarInSlotFacelift/sceneFacelift@.object", "PRAS/BottomBarInSlotFacelift/sceneFacelift@.object" })]
    [SceneResource("BottomBarInSlotFacelift/sceneFacelift@.object", ScreenConstructor.Container, SceneVersion.V3)]
    public class FaceliftMachineBottomPanel : AbstractCustomMachineBottomPanel, IBetChangerButtonsBlock, IAutoSpin, IMaxBetButton, IPaytableButton, IMaxBetTooltip, IFreespinIndicator, IMultiplierChangerButtonsBlock
    {
        private readonly Navigator _navigator;

        private readonly TouchHook _touchHook;

        private readonly MachinesEventAggregator _eventAggregator;

        // Autospin buttons in reverse order, fifth first, so a shorter list of values lines up
        // with the end of the array and leaves the leading slots unused.
        private readonly ButtonNode[] _autospinButtons;

        // Label nodes in the same order as _autospinButtons, so index i of both arrays belongs to
        // one button.
        private readonly BitmapTextNode[] _autospinsButtonLabels;

        // A single filter shared by every button on the panel; IsLongTap is reset through it when
        // the spin button is released programmatically.
        private readonly LongTapEventFilter _longTapEventFilter;

        private BottomPanelContext _bottomPanelContextPortrait;

        private BottomPanelContext _bottomPanelContextLandscape;

        // Points to either the portrait or the landscape context. Only the getters TotalWinText
        // and TotalBetText read it.
        private BottomPanelContext _currentBottomPanelContext;

        // True once IAutoSpin.Init has run and while autospin is not paused. It gates the long
        // press that opens the panel and picks the spin button variants.
        private bool _enableAutospin;

        // False when the chosen autospin entry is SpinUntilBonus, so the counter look (up5/dis5)
        // is used only for counted runs.
        private bool _showCounter;

        // Set by Init when exactly four values are given; it makes Show use the small panel
        // instead of the big one.
        private bool _shortPanel;

        // The scene button fields used below must already be filled by InitializeComponents when
        // this body runs, or the handler hookups would fail on null nodes.
        public FaceliftMachineBottomPanel(
            ContainerNode rootSceneObject,
            Navigator navigator,
            TouchHook.Factory touchHookFactory,
            MachinesEventAggregator eventAggregator,
            IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
            _navigator = navigator;
            _eventAggregator = eventAggregator;

            // Every tap and long tap on any filtered button also raises ClickBottomPanelButton
            // through HideTournamentMenu, whatever the button's own action is.
            _longTapEventFilter = new LongTapEventFilter();
            _longTapEventFilter.OnLongTap += HideTournamentMenu;
            _longTapEventFilter.OnTap += HideTournamentMenu;
            _touchHook = touchHookFactory("FaceliftMachineBottomPanel");

            // One press on bet plus raises both the bet and the multiplier events of the same
            // kind, so a subscriber to either interface reacts. The three lambdas are the tap,
            // long-tap and release-after-long-tap handlers.
            _betPlusBtn.TouchEvent += (w, e) => _longTapEventFilter.TouchEventFilter(e, () =>
            {
                BetIncreaseClick();
                MultiplierIncreaseClick();
            }, () =>
            {
                BetIncreaseLongClick();
                MultiplierIncreaseLongClick();
            }, () =>
            {
                BetIncreaseLongTapUpEvent();
                MultiplierIncreaseLongTapUpEvent();
            });
            // Mirrors the plus button: tap, long tap and release each raise the matching bet and
            // multiplier decrease events together.
            _betMinusBtn.TouchEvent += (w, e) => _longTapEventFilter.TouchEventFilter(e, () =>
            {
                BetDecreaseClick();
                MultiplierDecreaseClick();
            }, () =>
            {
                BetDecreaseLongClick();
                MultiplierDecreaseLongClick();
            }, () =>
            {
                BetDecreaseLongTapUpEvent();
                MultiplierDecreaseLongTapUpEvent();
            });
            _maxBetBtn.TouchEvent += (w, e) => _longTapEventFilter.TouchEventFilter(e, MaxBetClick);
            _payTableBtn.TouchEvent += (w, e) => _longTapEventFilter.TouchEventFilter(e, PaytableClick);
            // Both orientation children of the spin button share one handler pair. A tap goes
            // through SpinClickProvider according to SpinButtonState, and a long tap may open the
            // autospin panel.
            _landscape.TouchEvent += (w, e) => _longTapEventFilter.TouchEventFilter(e, SpinClickProvider, SpinLongClickFilter);
            _portrait.TouchEvent += (w, e) => _longTapEventFilter.TouchEventFilter(e, SpinClickProvider, SpinLongClickFilter);

            // When the touch hook reports a cancel, the open autospin panel is hidden and the hook
            // is removed.
            _touchHook.Canceled += HidePanel;

            // Order matters: index 0 is the fifth button, so Init can skip leading entries by
            // offset. For example, four values leave _fifthBtn unused.
            _autospinButtons = new[] { _fifthBtn, _fourthBtn, _thirdBtn, _secondBtn, _firstBtn };
            _autospinsButtonLabels = new[] { _fifthBtnBtnName, _fourthBtnBtnName, _thirdBtnBtnName, _secondBtnBtnName, _firstBtnBtnName };

            // The initial state makes the first spin tap call DoSpin.
            SpinButtonState = MachineBottomPanelSpinButtonState.Spin;

            CreateBottomPanelPortraitContext();
            CreateBottomPanelLandscapeContext();

            // Starts in landscape, so TotalWinText and TotalBetText return the landscape nodes
            // until ChangeOrientation is called.
            ChangeOrientation(GameOrientation.Landscape);

            // Runs last, after InitializeComponents has built the node tree, so that Children
            // already holds the scene hierarchy.
            InitializeHolders();
        }

        // Matched as a substring anywhere in a node id, not as a prefix.
        private const string ExternalHolderIdPattern = "external_holder_";

        // Maps the id of each matching container to its node. Filled once at construction and
        // never shrunk; CleanHolders empties the containers but keeps the entries.
        public ConcurrentDictionary<string, ContainerNode> Holders { get; } = new ConcurrentDictionary<string, ContainerNode>();

        private void InitializeHolders()
        {
            InitHolderMatchingPattern(Children);
        }

        // Walks the tree depth first. If two containers share an id, the later one found
        // overwrites the earlier entry. For example, "external_holder_bottom_panel_win_area_back"
        // contains the pattern and is stored under that full id.
        private void InitHolderMatchingPattern(IReadOnlyCollection<AbstractNode> collection)
        {
            foreach (var node in collection)
            {
                // Nodes with a null id are skipped before Contains is called.
                if (node is ContainerNode containerNode && containerNode.Id != null && containerNode.Id.Contains(ExternalHolderIdPattern))
                {
                    Holders[containerNode.Id] = containerNode;
                }

                // A null Children yields a null count, which compares false, so leaf nodes end the
                // recursion.
                if (node.Children?.Count > 0)
                {
                    InitHolderMatchingPattern(node.Children);
                }
            }
        }

        // Removes only the holders' children. Disposed holders and empty holders are skipped, so
        // calling this twice does nothing the second time.
        public void CleanHolders()
        {
            foreach (var holder in Holders.Values)
            {
                if (!holder.IsDisposed &&  holder.Children.Count > 0)
                {
                    holder.RemoveAllChildren();
                }
            }
        }

        // Writes the status into both contexts because WinLabel reads it from the portrait
        // context. It then posts the same string to the state node. For example, "lines" makes
        // WinLabel return the second label text.
        public void SetState(string state)
        {
            _bottomPanelContextPortrait.WinLabelStatus = state;
            _bottomPanelContextLandscape.WinLabelStatus = state;

            _winLabelStates.PostStateMachineEvent(state);
        }

        // Writes into whichever label WinLabel picks, so it depends on the last SetState call.
        public void SetWelcomeTextIntoTotalWin(string welcomeText)
        {
            WinLabel.ChangeText(welcomeText);
        }

        public void SetTextIntoTotalBetLabel(string totalBetText)
        {
            _totalBetLabelTxt.ChangeText(totalBetText);
        }

        void IMultiplierChangerButtonsBlock.Show()
        {
        }

        void IMultiplierChangerButtonsBlock.Enable()
        {
            _betMinusBtn.Disabled = false;
            _betPlusBtn.Disabled = false;
            BetMinusBtn_Up();
            BetPlusBtn_Up();
        }

        void IMultiplierChangerButtonsBlock.Disable()
        {
            _betMinusBtn.Disabled = true;
            _betPlusBtn.Disabled = true;
            BetMinusBtn_Dis();
            BetPlusBtn_Dis();
        }

        private void HideTournamentMenu()
        {
            _eventAggregator.ClickBottomPanelButton.Raise();
        }

        // The getter reads only _spinBtn, while the setter also updates both orientation children
        // so all three stay in the same enabled state.
        public override bool SpinStopButtonTouchable
        {
            get
            {
                return !_spinBtn.Disabled;
            }

            set
            {
                _landscape.Disabled = _portrait.Disabled = !value;
                _spinBtn.Disabled = !value;
            }
        }

        public BitmapTextNode TotalWinText
        {
            get
            {
                return _currentBottomPanelContext.WinValueWinValueTxt;
            }
        }

        public override BitmapTextNode TotalBetText
        {
            get
            {
                return _currentBottomPanelContext.TotalBetValueTxt;
            }
        }

        public ControlNode IndicatorScene
        {
            get
            {
                return _freeSpins;
            }
        }

        // Chooses among the five text nodes under _winLabelStates using the portrait status.
        // SetState keeps both statuses equal. Any status not listed, including one from another
        // caller, falls back to the "ways" text.
        public BitmapTextNode WinLabel
        {
            get
            {
                switch (_bottomPanelContextPortrait.WinLabelStatus)
                {
                    case "games":
                        return _winLabelStatesWinLabelTxt1;
                    case "lines":
                        return _winLabelStatesWinLabelTxt2;
                    case "lines_feature":
                        return _winLabelStatesWinLabelTxt3;
                    case "ways":
                        return _winLabelStatesWinLabelTxt4;
                    case "ways_feature":
                        return _winLabelStatesWinLabelTxt5;
                    default:
                        return _winLabelStatesWinLabelTxt4;
                }
            }
        }

        // Updates both orientations so the shown bet stays correct after an orientation switch.
        public override void ChangeTotalBetText(string text)
        {
            _bottomPanelContextPortrait.TotalBetValueTxt.ChangeText(text);
            _bottomPanelContextLandscape.TotalBetValueTxt.ChangeText(text);
        }

        // Posts "win" to the value and label nodes of both orientations at once.
        public void TotalWinValue()
        {
            _bottomPanelContextPortrait.WinValue.PostStateMachineEvent("win");
            _bottomPanelContextPortrait.WinLabel.PostStateMachineEvent("win");
            _bottomPanelContextLandscape.WinValue.PostStateMachineEvent("win");
            _bottomPanelContextLandscape.WinLabel.PostStateMachineEvent("win");
        }

        public override void ChangeTotalWinText(string text)
        {
            _bottomPanelContextPortrait.WinValueWinValueTxt.ChangeText(text);
            _bottomPanelContextLandscape.WinValueWinValueTxt.ChangeText(text);
        }

        // A programmatic press that does nothing while the spin button is disabled.
        public override void Click()
        {
            if (!_spinBtn.Disabled)
            {
                SpinClickProvider();
            }
        }

        // Swaps only which context the getters return. The scene nodes and their visibility are
        // not touched.
        public void ChangeOrientation(GameOrientation orientation)
        {
            _currentBottomPanelContext = orientation == GameOrientation.Landscape ? _bottomPanelContextLandscape : _bottomPanelContextPortrait;
        }
        
        // A long press opens the panel only in the plain Spin state and only after Init has
        // enabled autospin and no Pause is in effect.
        private void SpinLongClickFilter()
        {
            if (SpinButtonState != MachineBottomPanelSpinButtonState.Spin || !_enableAutospin)
            {
                return;
            }

           ShowAutospinPanel();
        }

        // Maps the current button state to an action. Spin also closes any open autospin panel,
        // and SpinWithoutAutospin deliberately does nothing on a tap.
        private void SpinClickProvider()
        {
            switch (SpinButtonState)
            {
                case MachineBottomPanelSpinButtonState.Spin:
                    DoSpin();
                    HidePanel();
                    break;
                case MachineBottomPanelSpinButtonState.Stop:
                {
                    DoStop();
                    break;
                }

                case MachineBottomPanelSpinButtonState.Skip:
                {
                    DoSkip();
                    break;
                }

                case MachineBottomPanelSpinButtonState.AutospinStop:
                    StopAutoSpin();
                    break;
                case MachineBottomPanelSpinButtonState.SpinWithoutAutospin:
                    break;
            }
        }

        void IMaxBetButton.Enable()
        {
            _maxBetBtn.Disabled = false;
            MaxBetBtn_Up();
        }

        void IMaxBetButton.Disable()
        {
            _maxBetBtn.Disabled = true;
            MaxBetBtn_Dis();
        }

        void IBetChangerButtonsBlock.Show()
        {
        }

        // Disables both bet buttons and posts their disabled look. The Disabled flag and the
        // posted look are set together so input and visuals agree.
        void IBetChangerButtonsBlock.Disable()
        {
            _betMinusBtn.Disabled = true; 
            _betPlusBtn.Disabled = true;
            BetMinusBtn_Dis();
            BetPlusBtn_Dis();
        }

        void IBetChangerButtonsBlock.Enable()
        {
            _betMinusBtn.Disabled = false;
            _betPlusBtn.Disabled = false;
            BetMinusBtn_Up();
            BetPlusBtn_Up();
        }

        public WidgetState IncreaseButtonState
        {
            get
            {
                return _betPlusBtn.WidgetState;
            }
        }

        public WidgetState DecreaseButtonState
        {
            get
            {
                return _betMinusBtn.WidgetState;
            }
        }

        void IPaytableButton.Enable()
        {
            _payTableBtn.Disabled = false;
            PayTableBtn_Up();
        }

        void IPaytableButton.Disable()
        {
            _payTableBtn.Disabled = true;
            PayTableBtn_Dis();
        }

        // Puts the formatted value into the second tooltip line before showing it. The first line
        // is left as it is.
        void IMaxBetTooltip.Show(double value)
        {
            _line2Txt.TextLineRenderer.Text = value.ToCommaSeparatedString();
            ToolTip_ShowElement();
        }

        void IMaxBetTooltip.Hide()
        {
            ToolTip_HideElement();
        }

        // Precondition: values holds at most five entries, because the loop starts at indexOffset
        // and reads button slots from there. With five values the offset is 0 and the big panel is
        // used. With four the offset is 1, the fifth button is skipped, values[0] goes to
        // _fourthBtn and _shortPanel is true.
        void IAutoSpin.Init(AutoSpinValue[] values)
        {
            _enableAutospin = true;

            var indexOffset = _autospinButtons.Length - values.Length;

            _shortPanel = indexOffset == 1;

            for (var i = indexOffset; i < _autospinButtons.Length; i++)
            {
                var value = values[i - indexOffset];

                // SpinUntilBonus entries keep the label text from the scene; only counted entries
                // get their number written.
                if (!value.SpinUntilBonus)
                {
                    _autospinsButtonLabels[i].TextLineRenderer.Text = value.Value.ToString();
                }

                // value is declared inside the loop, so each handler captures its own entry. A tap
                // starts autospin with it and closes the panel.
                _autospinButtons[i].TouchEvent += (w, e) => _longTapEventFilter.TouchEventFilter(e, () =>
                {
                    StartAutospin(value);
                    HidePanel();
                });
            }
        }

        // Turns off both the long-press entry and the counter look. UpdateAutoSpinButton changes
        // the visuals only if autospin is currently running.
        void IAutoSpin.Pause()
        {
            _enableAutospin = false;
            UpdateAutoSpinButton();
        }

        void IAutoSpin.Resume()
        {
            _enableAutospin = true;
            UpdateAutoSpinButton();
        }

        // Both the enabled and disabled counter texts get the number, so the count stays correct
        // whichever look is shown.
        void IAutoSpin.SetSpinCount(int value)
        {
            _stopNumberTxt.TextLineRenderer.Text = value.ToString();
            _stopNumberTxtDisabled.TextLineRenderer.Text = value.ToString();
        }

        // The small or big layout follows the value count from Init. The touch hook is armed after
        // the panel is shown so that touches outside it can cancel and hide it.
        void IAutoSpin.Show()
        {
            if (_shortPanel)
            {
                Panel_ShowSmallPanel();
            }
            else
            {
                Panel_ShowBigPanel();
            }

            AddTouchHook();
        }

        // The state must be set before UpdateAutoSpinButton, which returns early unless the state
        // is AutospinStop. The touchable flag must also be set first, because the update reads it
        // to pick up or disabled.
        void IAutoSpin.Enable()
        {
            SpinButtonState = MachineBottomPanelSpinButtonState.AutospinStop;
            SpinStopButtonTouchable = true;
            UpdateAutoSpinButton();
        }

        void IAutoSpin.Disable()
        {
            SpinButtonState = MachineBottomPanelSpinButtonState.AutospinStop;
            SpinStopButtonTouchable = false; 
            UpdateAutoSpinButton();
        }

        // Has an effect only in AutospinStop. It chooses enabled versus disabled from
        // SpinStopButtonTouchable, and then the counter or plain variant.
        private void UpdateAutoSpinButton()
        {
            if (SpinButtonState != MachineBottomPanelSpinButtonState.AutospinStop)
            {
                return;
            }

            if (SpinStopButtonTouchable)
            {
                UpdateSpinUp();
            }
            else
            {
                UpdateSpinDis();
            }
        }

        // Counter look (up5) only when autospin is active and the run was counted; otherwise up6.
        // Paused or until-bonus runs therefore share up6.
        private void UpdateSpinUp()
        {
            if (_enableAutospin && _showCounter)
            {
                SpinBtn_Up5();
            }
            else
            {
                SpinBtn_Up6();
            }
        }

        private void UpdateSpinDis()
        {
            if (_enableAutospin && _showCounter)
            {
                SpinBtn_Dis5();
            }
            else
            {
                SpinBtn_Dis6();
            }
        }

        // Clears the filter's long-tap flag first, then sends a cancel touch to the spin button.
        // The button is enabled only for that send, and its previous disabled flag is restored
        // afterward.
        void IAutoSpin.ReleaseSpinButton()
        {
            _longTapEventFilter.IsLongTap = false;
            var t = _spinBtn.Disabled;
            _spinBtn.Disabled = false;
            _spinBtn.SendEvent(new CancelTouchEvent(new Monosyne.Input.Touch(Monosyne.Input.TouchDeviceType.Unknown, true, 0, Monosyne.Point.Zero, 0)));
            _spinBtn.Disabled = t;
        }

        // Posts the hide event and drops the touch hook together, so no stale hook keeps watching
        // after the panel closes.
        private void HidePanel()
        {
            Panel_HideElement();
            RemoveTouchHook();
        }

        // Only raises InvokePanel; the panel itself opens when a subscriber calls IAutoSpin.Show.
        private void ShowAutospinPanel()
        {
            InvokePanel();
        }

        private void AddTouchHook()
        {
            _touchHook.Add(_spinBtn, _panel);
        }

        private void RemoveTouchHook()
        {
            _touchHook.Remove();
        }

        // Records whether to show the counter before raising AutoSpin, so a later Enable or
        // Disable picks the right look.
        private void StartAutospin(AutoSpinValue value)
        {
            _showCounter = !value.SpinUntilBonus;
            AutoSpin(value);
        }

        // Adding content hides the paytable button and shows the bottom panel block. Content
        // removal happens only on dispose.
        public void PlaceContent(UIControlV3 content)
        {
            _container.AddChild(content);
            ActivateContentContainer();
        }

        private void ActivateContentContainer()
        {
            _payTableBtn.Hidden = true;
            BottomPanelBlock_Show();
        }

        // Removes the children with the Dispose mode, so placed content is disposed along with the
        // panel.
        private void RemoveExternalContent()
        {
            if (_container.Children.Count > 0)
            {
                _container.RemoveAllChildren(ComponentRemoveMode.Dispose);
            }
        }

        // With autospin available the plain "up" look is used, otherwise the "up4" variant.
        protected override void OnSpinEnable()
        {
            if (_enableAutospin)
            {
                SpinBtn_Up();
            }
            else
            {
                SpinBtn_Up4();
            }
        }

        protected override void OnSpinDisable()
        {
            if (_enableAutospin)
            {
                SpinBtn_Dis();
            }
            else
            {
                SpinBtn_Dis4();
            }
        }

        protected override void OnStopEnable()
        {
            SpinBtn_Up2();
        }

        protected override void OnStopDisable()
        {
            SpinBtn_Dis2();
        }

        protected override void OnSkipEnable()
        {
            SpinBtn_Up3();
        }

        protected override void OnSkipDisable()
        {
            SpinBtn_Dis3();
        }

        // Both contexts start with status "games", matching the first case of WinLabel.
        private void CreateBottomPanelPortraitContext()
        {
            _bottomPanelContextPortrait = new BottomPanelContext()
            { 
                WinLabel = _winLabelPortrait, 
                WinValue = _winValuePortrait, 
                WinLabelStatus = "games",
                WinValueWinValueTxt = _winValuePortraitWinValueTxt,
                TotalBetValueTxt = _totalBetPortraitValueTxt,
            };
        }

        private void CreateBottomPanelLandscapeContext()
        {
            _bottomPanelContextLandscape = new BottomPanelContext()
            {
                WinLabel = _winLabel,
                WinValue = _winValue,
                WinLabelStatus = "games",
                WinValueWinValueTxt = _winValueWinValueTxt,
                TotalBetValueTxt = _totalBetValueTxt,
            };
        }

        // Disposes placed content only on an explicit dispose. The touch hook is disposed on both
        // paths, before the base class cleans up.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveExternalContent();
            }

            _touchHook?.Dispose();
            base.Dispose(disposing);
        }

        // These helpers each post one named event to a node's scene state machine. The event
        // string must match a state defined in the scene.
        public void FreeSpins_Default()
        {
            _freeSpins.PostStateMachineEvent("default");
        }

        public void FreeSpins_ShowElement()
        {
            _freeSpins.PostStateMachineEvent("ShowElement");
        }

        public void FreeSpins_HideElement()
        {
            _freeSpins.PostStateMachineEvent("HideElement");
        }

        public void Panel_HideElement()
        {
            _panel.PostStateMachineEvent("HideElement");
        }

        public void Panel_ShowBigPanel()
        {
            _panel.PostStateMachineEvent("ShowBigPanel");
        }

        public void Panel_ShowSmallPanel()
        {
            _panel.PostStateMachineEvent("ShowSmallPanel");
        }

        public void FirstBtn_NoSoundHover()
        {
            _firstBtn.PostStateMachineEvent("noSoundHover");
        }

        public void FirstBtn_YesSoundHover()
        {
            _firstBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void FirstBtn_Up()
        {
            _firstBtn.PostStateMachineEvent("up");
        }

        public void SecondBtn_NoSoundHover()
        {
            _secondBtn.PostStateMachineEvent("noSoundHover");
        }

        public void SecondBtn_YesSoundHover()
        {
            _secondBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void SecondBtn_Up()
        {
            _secondBtn.PostStateMachineEvent("up");
        }

        public void ThirdBtn_NoSoundHover()
        {
            _thirdBtn.PostStateMachineEvent("noSoundHover");
        }

        public void ThirdBtn_YesSoundHover()
        {
            _thirdBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void ThirdBtn_Up()
        {
            _thirdBtn.PostStateMachineEvent("up");
        }

        public void FourthBtn_NoSoundHover()
        {
            _fourthBtn.PostStateMachineEvent("noSoundHover");
        }

        public void FourthBtn_YesSoundHover()
        {
            _fourthBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void FourthBtn_Up()
        {
            _fourthBtn.PostStateMachineEvent("up");
        }

        public void FifthBtn_NoSoundHover()
        {
            _fifthBtn.PostStateMachineEvent("noSoundHover");
        }

        public void FifthBtn_YesSoundHover()
        {
            _fifthBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void FifthBtn_Up()
        {
            _fifthBtn.PostStateMachineEvent("up");
        }

        // Spin button looks as used in this class: up/dis for Spin with autospin, up2/dis2 for
        // Stop, up3/dis3 for Skip, up4/dis4 for Spin without autospin, up5/dis5 for a counted
        // autospin and up6/dis6 for other autospin.
        public void SpinBtn_Up()
        {
            _spinBtn.PostStateMachineEvent("up");
        }

        public void SpinBtn_Dis()
        {
            _spinBtn.PostStateMachineEvent("dis");
        }

        public void SpinBtn_Up2()
        {
            _spinBtn.PostStateMachineEvent("up2");
        }

        public void SpinBtn_Dis2()
        {
            _spinBtn.PostStateMachineEvent("dis2");
        }

        public void SpinBtn_Up3()
        {
            _spinBtn.PostStateMachineEvent("up3");
        }

        public void SpinBtn_Dis3()
        {
            _spinBtn.PostStateMachineEvent("dis3");
        }

        public void SpinBtn_Up4()
        {
            _spinBtn.PostStateMachineEvent("up4");
        }

        public void SpinBtn_Dis4()
        {
            _spinBtn.PostStateMachineEvent("dis4");
        }

        public void SpinBtn_Up5()
        {
            _spinBtn.PostStateMachineEvent("up5");
        }

        public void SpinBtn_Dis5()
        {
            _spinBtn.PostStateMachineEvent("dis5");
        }

        public void SpinBtn_Up6()
        {
            _spinBtn.PostStateMachineEvent("up6");
        }

        public void SpinBtn_Dis6()
        {
            _spinBtn.PostStateMachineEvent("dis6");
        }

        // The same set of look events, posted to the landscape child of the spin button.
        public void Landscape_NoSoundHover()
        {
            _landscape.PostStateMachineEvent("noSoundHover");
        }

        public void Landscape_YesSoundHover()
        {
            _landscape.PostStateMachineEvent("yesSoundHover");
        }

        public void Landscape_Up()
        {
            _landscape.PostStateMachineEvent("up");
        }

        public void Landscape_Dis()
        {
            _landscape.PostStateMachineEvent("dis");
        }

        public void Landscape_Up2()
        {
            _landscape.PostStateMachineEvent("up2");
        }

        public void Landscape_Dis2()
        {
            _landscape.PostStateMachineEvent("dis2");
        }

        public void Landscape_Up3()
        {
            _landscape.PostStateMachineEvent("up3");
        }

        public void Landscape_Dis3()
        {
            _landscape.PostStateMachineEvent("dis3");
        }

        public void Landscape_Up4()
        {
            _landscape.PostStateMachineEvent("up4");
        }

        public void Landscape_Dis4()
        {
            _landscape.PostStateMachineEvent("dis4");
        }

        public void Landscape_Up5()
        {
            _landscape.PostStateMachineEvent("up5");
        }

        public void Landscape_Dis5()
        {
            _landscape.PostStateMachineEvent("dis5");
        }

        public void Landscape_Up6()
        {
            _landscape.PostStateMachineEvent("up6");
        }

        public void Landscape_Dis6()
        {
            _landscape.PostStateMachineEvent("dis6");
        }

        // The same set of look events, posted to the portrait child of the spin button.
        public void Portrait_NoSoundHover()
        {
            _portrait.PostStateMachineEvent("noSoundHover");
        }

        public void Portrait_YesSoundHover()
        {
            _portrait.PostStateMachineEvent("yesSoundHover");
        }

        public void Portrait_Up()
        {
            _portrait.PostStateMachineEvent("up");
        }

        public void Portrait_Dis()
        {
            _portrait.PostStateMachineEvent("dis");
        }

        public void Portrait_Up2()
        {
            _portrait.PostStateMachineEvent("up2");
        }

        public void Portrait_Dis2()
        {
            _portrait.PostStateMachineEvent("dis2");
        }

        public void Portrait_Up3()
        {
            _portrait.PostStateMachineEvent("up3");
        }

        public void Portrait_Dis3()
        {
            _portrait.PostStateMachineEvent("dis3");
        }

        public void Portrait_Up4()
        {
            _portrait.PostStateMachineEvent("up4");
        }

        public void Portrait_Dis4()
        {
            _portrait.PostStateMachineEvent("dis4");
        }

        public void Portrait_Up5()
        {
            _portrait.PostStateMachineEvent("up5");
        }

        public void Portrait_Dis5()
        {
            _portrait.PostStateMachineEvent("dis5");
        }

        public void Portrait_Up6()
        {
            _portrait.PostStateMachineEvent("up6");
        }

        public void Portrait_Dis6()
        {
            _portrait.PostStateMachineEvent("dis6");
        }

        public void PayTableBtn_Up()
        {
            _payTableBtn.PostStateMachineEvent("up");
        }

        public void PayTableBtn_Dis()
        {
            _payTableBtn.PostStateMachineEvent("dis");
        }

        public void MaxBetBtn_Up()
        {
            _maxBetBtn.PostStateMachineEvent("up");
        }

        public void MaxBetBtn_Dis()
        {
            _maxBetBtn.PostStateMachineEvent("dis");
        }

        public void BetMinusBtn_Up()
        {
            _betMinusBtn.PostStateMachineEvent("up");
        }

        public void BetMinusBtn_Dis()
        {
            _betMinusBtn.PostStateMachineEvent("dis");
        }

        public void BetPlusBtn_Up()
        {
            _betPlusBtn.PostStateMachineEvent("up");
        }

        public void BetPlusBtn_Dis()
        {
            _betPlusBtn.PostStateMachineEvent("dis");
        }

        public void WinLabel_Custom()
        {
            _winLabel.PostStateMachineEvent("custom");
        }

        public void WinLabel_Win()
        {
            _winLabel.PostStateMachineEvent("win");
        }

        public void WinLabelStates_Games()
        {
            _winLabelStates.PostStateMachineEvent("games");
        }

        public void WinLabelStates_Lines()
        {
            _winLabelStates.PostStateMachineEvent("lines");
        }

        public void WinLabelStates_LinesFeature()
        {
            _winLabelStates.PostStateMachineEvent("lines_feature");
        }

        public void WinLabelStates_Ways()
        {
            _winLabelStates.PostStateMachineEvent("ways");
        }

        public void WinLabelStates_WaysFeature()
        {
            _winLabelStates.PostStateMachineEvent("ways_feature");
        }

        public void WinValue_Custom()
        {
            _winValue.PostStateMachineEvent("custom");
        }

        public void WinValue_Win()
        {
            _winValue.PostStateMachineEvent("win");
        }

        public void BottomPanelBlock_Hide()
        {
            _bottomPanelBlock.PostStateMachineEvent("hide");
        }

        public void BottomPanelBlock_Show()
        {
            _bottomPanelBlock.PostStateMachineEvent("show");
        }

        public void ToolTip_HideElement()
        {
            _toolTip.PostStateMachineEvent("HideElement");
        }

        public void ToolTip_ShowElement()
        {
            _toolTip.PostStateMachineEvent("ShowElement");
        }

        public void ToolTip_slotoBattl_Default()
        {
            _toolTip_slotoBattl.PostStateMachineEvent("default");
        }

        public void ToolTip_slotoBattl_Show()
        {
            _toolTip_slotoBattl.PostStateMachineEvent("show");
        }

        public void ToolTip_slotoBattl_Hide()
        {
            _toolTip_slotoBattl.PostStateMachineEvent("hide");
        }

        public void WinLabelPortrait_Custom()
        {
            _winLabelPortrait.PostStateMachineEvent("custom");
        }

        public void WinLabelPortrait_Win()
        {
            _winLabelPortrait.PostStateMachineEvent("win");
        }

        public void WinValuePortrait_Custom()
        {
            _winValuePortrait.PostStateMachineEvent("custom");
        }

        public void WinValuePortrait_Win()
        {
            _winValuePortrait.PostStateMachineEvent("win");
        }

        // Order matters: nested lookups search inside nodes found earlier. For example, _panel is
        // found inside _clipNode and the autospin buttons inside _panel. The base call comes last,
        // after every field is set.
        protected override void InitializeComponents()
        {
            _freeSpins = _sceneObject.FindById<ControlNode>("FreeSpins");
            _clipNode = _sceneObject.FindById<RasterizerNode>("clipNode");
            _spinBtn = _sceneObject.FindById<WidgetNode>("SpinBtn");
            _payTableBtn = _sceneObject.FindById<ButtonNode>("PayTableBtn");
            _maxBetBtn = _sceneObject.FindById<ButtonNode>("MaxBetBtn");
            _betMinusBtn = _sceneObject.FindById<ButtonNode>("BetMinusBtn");
            _betPlusBtn = _sceneObject.FindById<ButtonNode>("BetPlusBtn");
            _external_holder_bottom_panel_win_area_back = _sceneObject.FindById<ContainerNode>("external_holder_bottom_panel_win_area_back");
            _totalBetLabelTxt = _sceneObject.FindById<BitmapTextNode>("TotalBetLabelTxt");
            _winLabel = _sceneObject.FindById<ControlNode>("WinLabel");
            _winValue = _sceneObject.FindById<ControlNode>("WinValue");
            _totalBetValueTxt = _sceneObject.FindById<BitmapTextNode>("TotalBetValueTxt");
            _external_holder_bottom_panel_win_area_front = _sceneObject.FindById<ContainerNode>("external_holder_bottom_panel_win_area_front");
            _bottomPanelBlock = _sceneObject.FindById<ControlNode>("bottomPanelBlock");
            _toolTip = _sceneObject.FindById<ControlNode>("ToolTip");
            _toolTip_slotoBattl = _sceneObject.FindById<ControlNode>("ToolTip_slotoBattl");
            _higher_max_bet_single = _sceneObject.FindById<ContainerNode>("higher_max_bet_single");
            _higher_max_bet_double = _sceneObject.FindById<ContainerNode>("higher_max_bet_double");
            _winLabelPortrait = _sceneObject.FindById<ControlNode>("WinLabelPortrait");
            _winValuePortrait = _sceneObject.FindById<ControlNode>("WinValuePortrait");
            _totalBetPortraitValueTxt = _sceneObject.FindById<BitmapTextNode>("TotalBetPortraitValueTxt");
            // The free spins children are looked up under _freeSpins rather than the scene root.
            _freeSpinTouchObject = _freeSpins.FindById<WidgetNode>("FreeSpinTouchObject");
            _txt_spin = _freeSpins.FindById<BitmapTextNode>("txt_spin");
            _txt_spins = _freeSpins.FindById<BitmapTextNode>("txt_spins");
            _panel = _clipNode.FindById<WidgetNode>("Panel");
            _landscape = _spinBtn.FindById<ButtonNode>("landscape");
            _portrait = _spinBtn.FindById<ButtonNode>("portrait");
            _winLabelStates = _winLabel.FindById<ControlNode>("WinLabelStates");
            _container = _bottomPanelBlock.FindById<ContainerNode>("container");
            _line1Txt = _toolTip.FindById<BitmapTextNode>("Line1Txt");
            _line2Txt = _toolTip.FindById<BitmapTextNode>("Line2Txt");
            // These five texts sit under the portrait label. WinLabel uses the same-named texts
            // under _winLabelStates instead.
            _winLabelTxt1 = _winLabelPortrait.FindById<BitmapTextNode>("WinLabelTxt1");
            _winLabelTxt2 = _winLabelPortrait.FindById<BitmapTextNode>("WinLabelTxt2");
            _winLabelTxt3 = _winLabelPortrait.FindById<BitmapTextNode>("WinLabelTxt3");
            _winLabelTxt4 = _winLabelPortrait.FindById<BitmapTextNode>("WinLabelTxt4");
            _winLabelTxt5 = _winLabelPortrait.FindById<BitmapTextNode>("WinLabelTxt5");
            _winLabelWinLabelTxtDefault = _winLabel.FindById<BitmapTextNode>("WinLabelTxtDefault");
            _winLabelPortraitWinLabelTxtDefault = _winLabelPortrait.FindById<BitmapTextNode>("WinLabelTxtDefault");
            _winValueWinValueTxtDefault = _winValue.FindById<BitmapTextNode>("WinValueTxtDefault");
            _winValuePortraitWinValueTxtDefault = _winValuePortrait.FindById<BitmapTextNode>("WinValueTxtDefault");
            _winValueWinValueTxt = _winValue.FindById<BitmapTextNode>("WinValueTxt");
            _winValuePortraitWinValueTxt = _winValuePortrait.FindById<BitmapTextNode>("WinValueTxt");
            _firstBtn = _panel.FindById<ButtonNode>("FirstBtn");
            _secondBtn = _panel.FindById<ButtonNode>("SecondBtn");
            _thirdBtn = _panel.FindById<ButtonNode>("ThirdBtn");
            _fourthBtn = _panel.FindById<ButtonNode>("FourthBtn");
            _fifthBtn = _panel.FindById<ButtonNode>("FifthBtn");
            // The counter texts are found under the landscape child only.
            _stopNumberTxt = _landscape.FindById<BitmapTextNode>("StopNumberTxt");
            _stopNumberTxtDisabled = _landscape.FindById<BitmapTextNode>("StopNumberTxtDisabled");
            _winLabelStatesWinLabelTxt1 = _winLabelStates.FindById<BitmapTextNode>("WinLabelTxt1");
            _winLabelStatesWinLabelTxt2 = _winLabelStates.FindById<BitmapTextNode>("WinLabelTxt2");
            _winLabelStatesWinLabelTxt3 = _winLabelStates.FindById<BitmapTextNode>("WinLabelTxt3");
            _winLabelStatesWinLabelTxt4 = _winLabelStates.FindById<BitmapTextNode>("WinLabelTxt4");
            _winLabelStatesWinLabelTxt5 = _winLabelStates.FindById<BitmapTextNode>("WinLabelTxt5");
            // Each autospin button's BtnName text feeds _autospinsButtonLabels, in the reverse
            // order used there.
            _firstBtnBtnName = _firstBtn.FindById<BitmapTextNode>("BtnName");
            _secondBtnBtnName = _secondBtn.FindById<BitmapTextNode>("BtnName");
            _thirdBtnBtnName = _thirdBtn.FindById<BitmapTextNode>("BtnName");
            _fourthBtnBtnName = _fourthBtn.FindById<BitmapTextNode>("BtnName");
            _fifthBtnBtnName = _fifthBtn.FindById<BitmapTextNode>("BtnName");
            base.InitializeComponents();
        }

        // Scene nodes assigned in InitializeComponents and null until then.
        public ControlNode _freeSpins;

        public RasterizerNode _clipNode;

        public WidgetNode _spinBtn;

        public ButtonNode _payTableBtn;

        public ButtonNode _maxBetBtn;

        public ButtonNode _betMinusBtn;

        public ButtonNode _betPlusBtn;

        public ContainerNode _external_holder_bottom_panel_win_area_back;

        public BitmapTextNode _totalBetLabelTxt;

        public ControlNode _winLabel;

        public ControlNode _winValue;

        public BitmapTextNode _totalBetValueTxt;

        public ContainerNode _external_holder_bottom_panel_win_area_front;

        public ControlNode _bottomPanelBlock;

        public ControlNode _toolTip;

        public ControlNode _toolTip_slotoBattl;

        public ContainerNode _higher_max_bet_single;

        public ContainerNode _higher_max_bet_double;

        public ControlNode _winLabelPortrait;

        public ControlNode _winValuePortrait;

        public BitmapTextNode _totalBetPortraitValueTxt;

        public WidgetNode _freeSpinTouchObject;

        public BitmapTextNode _txt_spin;

        public BitmapTextNode _txt_spins;

        public WidgetNode _panel;

        public ButtonNode _landscape;

        public ButtonNode _portrait;

        public ControlNode _winLabelStates;

        public ContainerNode _container;

        public BitmapTextNode _line1Txt;

        public BitmapTextNode _line2Txt;

        public BitmapTextNode _winLabelTxt1;

        public BitmapTextNode _winLabelTxt2;

        public BitmapTextNode _winLabelTxt3;

        public BitmapTextNode _winLabelTxt4;

        public BitmapTextNode _winLabelTxt5;

        public BitmapTextNode _winLabelWinLabelTxtDefault;

        public BitmapTextNode _winLabelPortraitWinLabelTxtDefault;

        public BitmapTextNode _winValueWinValueTxtDefault;

        public BitmapTextNode _winValuePortraitWinValueTxtDefault;

        public BitmapTextNode _winValueWinValueTxt;

        public BitmapTextNode _winValuePortraitWinValueTxt;

        public ButtonNode _firstBtn;

        public ButtonNode _secondBtn;

        public ButtonNode _thirdBtn;

        public ButtonNode _fourthBtn;

        public ButtonNode _fifthBtn;

        public BitmapTextNode _stopNumberTxt;

        public BitmapTextNode _stopNumberTxtDisabled;

        public BitmapTextNode _winLabelStatesWinLabelTxt1;

        public BitmapTextNode _winLabelStatesWinLabelTxt2;

        public BitmapTextNode _winLabelStatesWinLabelTxt3;

        public BitmapTextNode _winLabelStatesWinLabelTxt4;

        public BitmapTextNode _winLabelStatesWinLabelTxt5;

        public BitmapTextNode _firstBtnBtnName;

        public BitmapTextNode _secondBtnBtnName;

        public BitmapTextNode _thirdBtnBtnName;

        public BitmapTextNode _fourthBtnBtnName;

        public BitmapTextNode _fifthBtnBtnName;

        // Every event starts with an empty handler, so raising one needs no null check even with
        // no subscriber.
        public event Action MultiplierIncreaseClick = () => { };

        public event Action MultiplierDecreaseClick = () => { };

        public event Action MultiplierIncreaseLongClick = () => { };

        public event Action MultiplierDecreaseLongClick = () => { };

        public event Action MultiplierIncreaseLongTapUpEvent = () => { };

        public event Action MultiplierDecreaseLongTapUpEvent = () => { };

        public event Action MaxBetClick = () => { };

        public event Action BetIncreaseClick = () => { };
        
        public event Action BetIncreaseLongClick = () => { };

        public event Action BetDecreaseClick = () => { };

        public event Action BetDecreaseLongClick = () => { };

        public event Action BetIncreaseLongTapUpEvent = () => { };

        public event Action BetDecreaseLongTapUpEvent = () => { };

        public event Action PaytableClick = () => { };

        // Raised with the chosen entry when an autospin button is tapped.
        public event Action<AutoSpinValue> AutoSpin = a => { };

        public event Action StopAutoSpin = () => { };

        // Raised on a qualifying long press of spin. A subscriber is expected to call
        // IAutoSpin.Show to open the panel.
        public event Action InvokePanel = () => { };

    }
}
