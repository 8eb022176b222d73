/*
 * Drives a popup scene in which the player picks cards from a scrollable table, follows a
 * three-milestone progress bar and a super-star card counter, and opens tooltips, mostly by
 * posting named events to the state machines of nodes looked up in InitializeComponents. Card-set
 * rows come from a table whose item factory subscribes to each CardsSetView and forwards its
 * increase, decrease and initialize events, and button clicks are passed on through public events.
 * Bottom-panel members read _bottomPanelElementsHolder, which stays null until
 * InitializeSegmentedMapping has built the mapping and ShowChooseForMePanel has copied it in.
 * Those two calls must therefore come before InitializeBottomPanel,
 * CreateSelectedAmountTooltipView and InitTooltips. Several methods return tasks that finish
 * either after a delay sized to an animation or when the super-star node raises an end event.
 * OnDeinitialize unhooks handlers and disposes the touch hook and token source before the base
 * teardown runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core;
using Core.Utils;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.MVC;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using SF.Common.Utils;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Analytics;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;
using BRITEVEX.WheelOfStarsV2.Common.View;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    /// <summary>
    /// Ties the view to its scene object, built as a 3D view on scene version 3; the popup's result
    /// type is bool, which is what the Closed handler receives wrapped in an OperationResult.
    /// </summary>
    [SceneResource("WheelOfStarsVer2/CardsSelectionScreen/sceneCardsSelectionScreen@.object", ScreenConstructor.View3D, SceneVersion.V3)]
    public class CardsSelectionScreenView : PopupV3<bool>, ICardsSelectionScreenBottomPanelView, ICardsSelectionTouchableView, ICardsSelectionSceenView, IWOSBackgroundSoundOwnerView, IShowOnlyChosenAvailability, ICardsSelectionInfoButtonView, ICardsSelectionScreenTooltipsView
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("CardsSelectionScreenView");

        /// <summary>
        /// Time for a full sweep of the progress bar from 0 to 1; SetProgress scales it by the size
        /// of each change, so a change of 0.2 takes 500 ms.
        /// </summary>
        private const int ProgressBarAnimationTimeMs = 2500;
        /// <summary>
        /// Seconds that SetSuperStarsCount waits after sending a counter event, letting callers
        /// space out successive card steps.
        /// </summary>
        private const double SuperStarCardCountChangeDelay = 0.1;

        /// <summary>
        /// Created with the view and cancelled, then disposed, in DeInitBottomPanel, so it cannot
        /// be used again after teardown.
        /// </summary>
        private CancellationTokenSource _tokenSource = new CancellationTokenSource();

        #region BottomPanelElements

        /// <summary>
        /// Every public event starts with an empty handler, so the relay methods can invoke it
        /// without a null check even when nobody has subscribed.
        /// </summary>
        public event Action ContinueButtonClicked = () => { };
        public event Action ChooseForeMeButtonClicked = () => { };
        public event Action DeselectAllButtonClicked = () => { };
        public event Action ShowOnlyChosenButtonClicked = () => { };

        /// <summary>
        /// Holds the win/default actions for wheels 0 to 2, in that order; EnableWheel indexes into
        /// it.
        /// </summary>
        private WheelAnimations[] _wheelsAnimations;
        /// <summary>
        /// Ten counter nodes, where index i holds the node for a maximum of i + 1 super-star cards;
        /// SetMaxSuperStarsCount picks one of them.
        /// </summary>
        private ControlNode[] _superStarControlNodes;
        /// <summary>
        /// Parallel to _superStarControlNodes; OpenCardsCounter sends "active" to the entry that
        /// matches the current maximum.
        /// </summary>
        private ControlNode[] _superStarCountNodes;

        /// <summary>
        /// Reuses the floating texts that ShowProgressChangeText places over the progress bar; it
        /// is built in InitBottomPanel with three items created up front.
        /// </summary>
        private SelectedAnimationsPool _animationsPool;
        private SelectedAmountTooltipView _selectedAmoutTooltipView;
        /// <summary>
        /// Null until SetMaxSuperStarsCount receives a count between 1 and 10; until then
        /// SetSuperStarsCount does nothing and OpenCardsCounter falls back to the last counter
        /// node.
        /// </summary>
        private SuperStarCardsAnimator _superStarCardsAnimator;
        /// <summary>
        /// Copied from _bottomPanelElementsMapping by ShowChooseForMePanel; every member that reads
        /// it fails while it is still null.
        /// </summary>
        private BottomPanelElementsHolder _bottomPanelElementsHolder;
        /// <summary>
        /// Last value passed to SetProgress and the basis for the next animation length; it starts
        /// at 0, so the first call animates from an empty bar.
        /// </summary>
        private float _prevProgress;
        /// <summary>
        /// Chooses which event the shared choose-for-me button raises;
        /// SwitchChooseForMeToDeselectAll sets it and ChosenBtnOnClicked reads it.
        /// </summary>
        private bool _isChooseForMeShowing = true;

        /// <summary>
        /// Private relays of the super-star node's animation-end events; OpenCardsCounter and
        /// CloseCardsCounter attach short-lived handlers to them to finish their tasks.
        /// </summary>
        private event Action OpenAnimationPlayed = () => { };
        private event Action CloseAnimationPlayed = () => { };

        /// <summary>
        /// Reads 10 once InitBottomPanel has filled the array; before that the array is null.
        /// </summary>
        public int MaxSuperStarsCount => _superStarControlNodes.Length;

        /// <summary>
        /// Requires _bottomPanelElementsHolder to be set, since the pool container and the wheel
        /// animations are read from it.
        /// </summary>
        private void InitBottomPanel()
        {
            // Three idle items are created and added to the prize-text container at once, so the
            // first three progress texts need no new views.
            _animationsPool = new SelectedAnimationsPool(_uiFactory, _bottomPanelElementsHolder.PrizeTxtHolder, 3);

            // The continue button also gets a handler in InitTooltips, so one click raises both
            // ContinueButtonClicked and OnContinueSelected once both setups have run.
            _continueBtn.Clicked += ContinueBtnOnClicked;
            _btnChooseForMebtnChooseForMe.Clicked += ChosenBtnOnClicked;
            _chosenBtnCheckbox.Clicked += ShowOnlyChoosenBtnClicked;
            // Both open variants route to the same relay, so a task from OpenCardsCounter finishes
            // whether the plain or the with-stars open animation was played.
            _superStar.EventFilters.Add(new EventFilterByEventName("animOpenEnd", OnOpenAnimationPlayed));
            _superStar.EventFilters.Add(new EventFilterByEventName("animOpenStarsEnd", OnOpenAnimationPlayed));
            // The close-end event feeds CloseCardsCounter's task in the same way.
            _superStar.EventFilters.Add(new EventFilterByEventName("animCloseEnd", OnCloseAnimationPlayed));

            // Order matters: EnableWheel(0) maps to wheel 0's actions, and so on up to 2.
            _wheelsAnimations = new WheelAnimations[]
            {
                new WheelAnimations(_bottomPanelElementsHolder.Wheel0WinAnim, _bottomPanelElementsHolder.Wheel0DefaultAnim),
                new WheelAnimations(_bottomPanelElementsHolder.Wheel1WinAnim, _bottomPanelElementsHolder.Wheel1DefaultAnim),
                new WheelAnimations(_bottomPanelElementsHolder.Wheel2WinAnim, _bottomPanelElementsHolder.Wheel2DefaultAnim)
            };

            // Both arrays run from 1 to 10, so count n sits at index n - 1 in each.
            _superStarControlNodes = new[] {_cardsCount1cards, _cardsCount2cards, _cardsCount3cards, _cardsCount4cards, _cardsCount5cards, _cardsCount6cards, _cardsCount7cards, _cardsCount8cards, _cardsCount9cards, _cardsCount10cards};
            _superStarCountNodes = new[] {_cardsCount1, _cardsCount2, _cardsCount3, _cardsCount4, _cardsCount5, _cardsCount6, _cardsCount7, _cardsCount8, _cardsCount9, _cardsCount10};
        }

        /// <summary>
        /// Exists so the event filter holds a fixed method while OpenAnimationPlayed itself can
        /// gain and lose handlers freely.
        /// </summary>
        private void OnOpenAnimationPlayed()
        {
            OpenAnimationPlayed();
        }

        private void OnCloseAnimationPlayed()
        {
            CloseAnimationPlayed();
        }

        /// <summary>
        /// Teardown counterpart of InitBottomPanel, called from OnDeinitialize; it does not remove
        /// the handlers InitTooltips attached with lambdas.
        /// </summary>
        private void DeInitBottomPanel()
        {
            // Cancelling before disposing lets anything tied to the token see the cancellation
            // before the source is released.
            _tokenSource.Cancel();
            _tokenSource.Dispose();
            // Only empties the pool's bookkeeping collections; the views it created stay children
            // of the prize-text container.
            _animationsPool.Dispose();

            _continueBtn.Clicked -= ContinueBtnOnClicked;
            _btnChooseForMebtnChooseForMe.Clicked -= ChosenBtnOnClicked;
            _chosenBtnCheckbox.Clicked -= ShowOnlyChoosenBtnClicked;
        }

        /// <summary>
        /// Returns a task that finishes when the bar animation should be done, so callers can await
        /// the visual change before going on.
        /// </summary>
        public Task SetProgress(float progress)
        {
            // Example: moving from 0.25 to 0.75 gives diff 0.5 and 1250 ms; moving back down gives
            // the same time, because the difference is absolute.
            var diff = Math.Abs(progress - _prevProgress);
            int animationTime = (int) (ProgressBarAnimationTimeMs * diff);

            // A change smaller than 1/2500 truncates to 0 ms, so the value is set directly and the
            // returned delay finishes at once.
            if (animationTime == 0)
            {
                _bottomPanelElementsHolder.ProgressBar.Numeric.Value = progress;
            }
            else
            {
                _bottomPanelElementsHolder.ProgressBar.AnimateValue(progress, animationTime);
            }

            // Stored even on the instant path, so the next call measures from the value actually
            // shown.
            _prevProgress = progress;

            // The delay is independent of the bar animation itself; it only matches its length.
            return Task.Delay(TimeSpan.FromMilliseconds(animationTime));
        }

        /// <summary>
        /// Besides switching the progress bar and button to their choose-for-me states, this is
        /// where the bottom-panel holder gets its value, so it must run after
        /// InitializeSegmentedMapping.
        /// </summary>
        public void ShowChooseForMePanel()
        {
            SetShowOnlySelectedButtonEnabled(true);
            ProgressBarChooseForMeState_ActiveChooseForMeProgress();
            BtnChooseForMe_ActiveBtn();
            // Assigned last, after the state events, which do not read the holder.
            _bottomPanelElementsHolder = _bottomPanelElementsMapping;
        }

        /// <summary>
        /// Places the tooltip over the current bar fill: with a container 600 wide and bar value
        /// 0.5 it goes to x = 300. It reads the bar's present value, which may still be
        /// mid-animation.
        /// </summary>
        public void ShowAmoutTooltip(int stars)
        {
            var width = _bottomPanelElementsHolder.PrizeTxtHolder.BoundingRect.Width;
            var progress = _bottomPanelElementsHolder.ProgressBar.Numeric.Value;
            // Position is a fraction of the container width, so it assumes the tooltip shares the
            // container's left edge as origin.
            var position = width * progress;

            _selectedAmoutTooltipView.TransformModel.PositionX = position;
            _selectedAmoutTooltipView.SetText(stars.ToString());
            // Hiding first makes Show play again even when the tooltip is already visible, so a
            // new star count restarts its appearance.
            _selectedAmoutTooltipView.Hide();
            _selectedAmoutTooltipView.Show();
        }

        public void HideAmoutTooltip()
            => _selectedAmoutTooltipView.Hide();

        /// <summary>
        /// Each call takes its own pooled item, so several texts can be on screen at once; an item
        /// goes back to the pool when its AnimationPlayed fires.
        /// </summary>
        public void ShowProgressChangeText(float progress, string text)
        {
            // When all idle items are in use the pool creates and attaches a new one rather than
            // reusing a busy item.
            var item = _animationsPool.Take();
            var width = _bottomPanelElementsHolder.PrizeTxtHolder.BoundingRect.Width;
            var positionX = width * progress;
            item.TransformModel.PositionX = positionX;
            item.SetText(text);
            item.Show();
        }

        /// <summary>
        /// Changes only the button's visual state; whether clicks are accepted is controlled by the
        /// Disabled flag in DisableAllButtons.
        /// </summary>
        public void SetContinueButtonActive(bool active)
        {
            if (active)
                ContinueBtn_Up();
            else
                ContinueBtn_Desable();
        }

        public void SetRemainingStarsCount(int value)
        {
            _remainingNum.TextRenderer.Text = value.ToString();
        }

        public void SetSuperStarsCountText(string value)
        {
            _superStarTxt.TextRenderer.Text = value;
        }

        /// <summary>
        /// Writes the three milestone labels through the holder, so it also needs
        /// ShowChooseForMePanel to have run.
        /// </summary>
        public void SetMilestones(int firstPrice, int secondPrice, int thirdPrice)
        {
            _bottomPanelElementsHolder.MilestoneStarsAmount0.TextRenderer.Text = firstPrice.ToString();
            _bottomPanelElementsHolder.MilestoneStarsAmount1.TextRenderer.Text = secondPrice.ToString();
            _bottomPanelElementsHolder.MilestoneStarsAmount2.TextRenderer.Text = thirdPrice.ToString();
        }

        /// <summary>
        /// Index runs from 0 to 2; anything else is ignored without error.
        /// </summary>
        public void EnableWheel(int index, bool enable)
        {
            if (index < 0 || index >= _wheelsAnimations.Length)
                return;

            var wheelAnimations = _wheelsAnimations[index];
            if (enable)
                wheelAnimations.Enable();
            else
                wheelAnimations.Disable();
        }

        /// <summary>
        /// Picks the counter node for the given maximum and replaces any earlier animator; a count
        /// outside 1 to 10 leaves the previous animator, or null, in place.
        /// </summary>
        public void SetMaxSuperStarsCount(int count)
        {
            if (count < 1 || count > _superStarControlNodes.Length)
                return;
				
            // Example: count 4 selects _cardsCount4cards, and the new animator then accepts counts
            // 0 to 4.
            var cardsNode = _superStarControlNodes[count - 1];
            _superStarCardsAnimator = new SuperStarCardsAnimator(cardsNode, count);
        }
        
        /// <summary>
        /// Returns a 0.1 s delay only when an event was sent; with no animator or an out-of-range
        /// count it returns a finished task, so awaiting callers do not pause.
        /// </summary>
        public Task SetSuperStarsCount(int count, bool increase)
        {
            if (_superStarCardsAnimator == null)
                return Task.CompletedTask;
            
            // Counts 0 to MaxCount are accepted; Increase and Decrease apply the same bounds check
            // again.
            if (count >= 0 && count <= _superStarCardsAnimator.MaxCount)
            {
                if (increase)
                    _superStarCardsAnimator.Increase(count);
                else
                {
                    _superStarCardsAnimator.Decrease(count);
                }
                // With increase true and count 3 the node receives "3Card"; with increase false
                // and count 0 it receives "backTo0Card".
                return Task.Delay(TimeSpan.FromSeconds(SuperStarCardCountChangeDelay));
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// When choose-for-me is unavailable the main button is put in its disabled state and the
        /// tooltip button is made active; clicking the tooltip button raises OnChoseForMeTouched.
        /// </summary>
        public void SetChooseForMeEnabled(bool isChooseForMeEnabled)
        {
            if (!isChooseForMeEnabled)
            {
                BtnChooseForMeTooltip_ActiveBtnTooltip();
                BtnChooseForMebtnChooseForMe_Disable();
            }
            else
            {
                BtnChooseForMeTooltip_InactiveBtnTooltip();
                BtnChooseForMebtnChooseForMe_Up();
            }
        }

        /// <summary>
        /// Flips both the button label and the flag that decides which event the next click raises;
        /// the two always change together here.
        /// </summary>
        public void SwitchChooseForMeToDeselectAll(bool isChooseForMe)
        {
            if (isChooseForMe)
            {
                _isChooseForMeShowing = true;
                ButtonTxt_ChooseForMe();
            }
            else
            {
                _isChooseForMeShowing = false;
                ButtonTxt_DeselectChosen();
            }
        }

        public void PlayChooseForMeAnimation()
        {
            MainStarsAnim_StarsStart();
        }

        public void PlayDeselectAllAnimation()
        {
            MainStarsAnim_StarsBack();
        }

        /// <summary>
        /// Opens the super-star counter and finishes when the node reports "animOpenEnd" or
        /// "animOpenStarsEnd". The withStars flag only chooses which open animation plays.
        /// </summary>
        public Task OpenCardsCounter(bool withStars)
        {
            // Without an animator this falls back to the last node (index 9, the ten-card
            // counter); with MaxCount 4 it uses index 3.
            int nodeIndex = _superStarCountNodes.Length - 1;
            if (_superStarCardsAnimator != null)
            {
                nodeIndex = _superStarCardsAnimator.MaxCount - 1;
            }
            
            // The first delegate attaches the completion callback before starting the animation,
            // so an end event raised at once is not missed; the second delegate removes it.
            return TaskUtils.FromEvent(
                action =>
                {
                    OpenAnimationPlayed += action;
                    if (withStars)
                    {
                        SuperStar_AnimOpenStars();
                    }
                    else
                    {
                        SuperStar_AnimOpen();
                    }
                    // Sent straight to the state machine instead of being posted, so the counter
                    // node is activated in the same call that starts the open animation.
                    _superStarCountNodes[nodeIndex].StateMachine.SendEvent("active");
                },
                action => OpenAnimationPlayed -= action);
        }

        /// <summary>
        /// Works like OpenCardsCounter, but for the close animation, and finishes on
        /// "animCloseEnd".
        /// </summary>
        public Task CloseCardsCounter()
        {
            return TaskUtils.FromEvent(
                action =>
                {
                    CloseAnimationPlayed += action;
                    SuperStar_AnimClose();
                },
                action => CloseAnimationPlayed -= action);
        }

        public void PlaySuperStarFullAnimation()
        {
            SuperStar_FinalAnim();
        }

        public void PlaySuperStarDefaultAnimation()
        {
            SuperStar_DefaultAnim();
        }

        private void ContinueBtnOnClicked()
        {
            ContinueButtonClicked();
        }

        /// <summary>
        /// One physical button serves two roles; with the flag at its initial true value a click
        /// means choose-for-me.
        /// </summary>
        private void ChosenBtnOnClicked()
        {
            if (_isChooseForMeShowing)
                ChooseForeMeButtonClicked();
            else
                DeselectAllButtonClicked();
        }

        private void ShowOnlyChoosenBtnClicked()
        {
            ShowOnlyChosenButtonClicked();
        }

        /// <summary>
        /// Switches only the container state of the show-only-chosen control; the checkbox's own
        /// state is set by SetShowOnlySeletedButton.
        /// </summary>
        public void SetShowOnlySelectedButtonEnabled(bool enabled)
        {
            if (enabled)
                ChosenBtnState_ChosenActive();
            else
                ChosenBtnState_ChosenInactive();
        }

        /// <summary>
        /// Exposes every card-set view the table factory has made, in creation order; the list only
        /// grows.
        /// </summary>
        public IReadOnlyList<CardsSetView> SetItems => _setItems;

        #endregion

        #region List

        /// <summary>
        /// Node fields are public and filled by InitializeComponents from scene ids; each is scoped
        /// under a parent node found earlier.
        /// </summary>
        public ControlNode _screen;
        public ControlNode _cardsStates;
        public ContainerNode _titleHolder;
        public ButtonNode _closeBtn;
        public ButtonNode _iBtn;
        public ContainerNode _bottomPanel;
        public ControlNode _mainStarsAnim;
        public ControlNode _sfxIncreaseBtn;
        public ControlNode _sfxTransition;
        public ContainerNode _cardsScrollHolder;
        public ControlNode _chosenBtnState;
        public ButtonNode _continueBtn;
        public BitmapTextNode _remainingTxt;
        public BitmapTextNode _remainingNum;
        public ButtonNode _superStarBtn;
        public ControlNode _btnChooseForMe;
        public ControlNode _btnChooseForMeTooltip;
        public ControlNode _progressBarChooseForMeState;
        public ContainerNode _tooltips;
        public ContainerNode _placeCards;
        public ButtonNode _chosenBtnCheckbox;
        public ControlNode _attentionIcon;
        public ControlNode _superStar;
        public ButtonNode _btnChooseForMebtnChooseForMe;
        public ButtonNode _btnChooseForMeTooltipbtnChooseForMeTooltip;
        public ProgressBarNode _progressBar;
        public ControlNode _winUpTo1stWheelTooltip;
        public ControlNode _winUpTo2ndWheelTooltip;
        public ControlNode _winUpTo3rdWheelTooltip;
        public ControlNode _superStarWheelInfoTooltip;
        public ControlNode _superStarActivatedTooltip;
        public ControlNode _exchangeMoreCardsAndStarsTooltip;
        public ControlNode _exchangeMoreStarsTooltip;
        public ControlNode _exchangeMoreCardsTooltip;
        public ControlNode _chooseForMeTooltip;
        /// <summary>
        /// The only node found with FindAllById, so every "goSpinTxt" text under the continue
        /// button is collected rather than one.
        /// </summary>
        public IReadOnlyCollection<BitmapTextNode> _continueBtngoSpinTxt;
        public BitmapTextNode _chosenBtnCheckboxTxt;
        public BitmapTextNode _superStarTxt;
        public ControlNode _cardsCount10;
        public ControlNode _cardsCount9;
        public ControlNode _cardsCount8;
        public ControlNode _cardsCount7;
        public ControlNode _cardsCount6;
        public ControlNode _cardsCount5;
        public ControlNode _cardsCount4;
        public ControlNode _cardsCount3;
        public ControlNode _cardsCount2;
        public ControlNode _cardsCount1;
        public ControlNode _buttonTxt;
        public ControlNode _starsAnimChoose;
        public ButtonNode _btnWheel0;
        public ButtonNode _btnWheel1;
        public ButtonNode _btnWheel2;
        public BitmapTextNode _num0;
        public BitmapTextNode _num1;
        public BitmapTextNode _num2;
        public ContainerNode _prizeTxtHolder;
        public BitmapTextNode _selectionLine15Txt;
        public BitmapTextNode _selectionLine14Txt;
        public BitmapTextNode _selectionLine13Txt;
        public BitmapTextNode _selectionLine12Txt;
        public BitmapTextNode _selectionLine11Txt;
        public BitmapTextNode _superStarsNumLost1;
        public BitmapTextNode _starsNumLost1;
        public BitmapTextNode _selectionLine7Txt;
        public BitmapTextNode _selectionLine8Txt;
        public BitmapTextNode _selectionLine9Txt;
        public BitmapTextNode _selectionLine10Txt;
        public BitmapTextNode _starsNum1;
        public BitmapTextNode _starsNumLost;
        public BitmapTextNode _selectionLine3Txt;
        public BitmapTextNode _selectionLine2Txt;
        public BitmapTextNode _selectionLine1Txt;
        public BitmapTextNode _selectionLine5Txt;
        public BitmapTextNode _selectionLine4Txt;
        public ControlNode _winUpTo1stWheelTooltipcardsVariation;
        public ControlNode _winUpTo2ndWheelTooltipcardsVariation;
        public ControlNode _winUpTo3rdWheelTooltipcardsVariation;
        public MultilineBitmapTextNode _chooseForMeTxt;
        public MultilineBitmapTextNode _deselectChosenTxt;
        public ControlNode _wheel0;
        public ControlNode _wheel1;
        public ControlNode _wheel2;
        public BitmapTextNode _selectionLine19Txt;
        public BitmapTextNode _selectionLine20Txt;
        public ControlNode _cardsCount10cards;
        public ControlNode _cardsCount9cards;
        public ControlNode _cardsCount8cards;
        public ControlNode _cardsCount7cards;
        public ControlNode _cardsCount6cards;
        public ControlNode _cardsCount5cards;
        public ControlNode _cardsCount4cards;
        public ControlNode _cardsCount3cards;
        public ControlNode _cardsCount2cards;
        public ControlNode _cardsCount1cards;
        public BitmapTextNode _winUpTo1stWheelTooltipcardsVariationselectionLine18Txt;
        public BitmapTextNode _winUpTo2ndWheelTooltipcardsVariationselectionLine18Txt;
        public BitmapTextNode _winUpTo3rdWheelTooltipcardsVariationselectionLine18Txt;
        public MultilineBitmapTextNode _winUpTo1stWheelTooltipcardsVariationcoinsNum;
        public MultilineBitmapTextNode _winUpTo2ndWheelTooltipcardsVariationcoinsNum;
        public MultilineBitmapTextNode _winUpTo3rdWheelTooltipcardsVariationcoinsNum;
        public BitmapTextNode _winUpTo1stWheelTooltipcardsVariationselectionLine16Txt;
        public BitmapTextNode _winUpTo2ndWheelTooltipcardsVariationselectionLine16Txt;
        public BitmapTextNode _winUpTo3rdWheelTooltipcardsVariationselectionLine16Txt;
        public MultilineBitmapTextNode _winUpTo1stWheelTooltipcardsVariationselectionLine17Txt;
        public MultilineBitmapTextNode _winUpTo2ndWheelTooltipcardsVariationselectionLine17Txt;
        public MultilineBitmapTextNode _winUpTo3rdWheelTooltipcardsVariationselectionLine17Txt;
        public BitmapTextNode _winUpTo1stWheelTooltipcardsVariationselectionLine21Txt;
        public BitmapTextNode _winUpTo2ndWheelTooltipcardsVariationselectionLine21Txt;
        #endregion

        /// <summary>
        /// Built by InitializeSegmentedMapping and handed to _bottomPanelElementsHolder by
        /// ShowChooseForMePanel.
        /// </summary>
        private BottomPanelElementsHolder _bottomPanelElementsMapping;
        private readonly IUIFactory _uiFactory;
        private readonly ITableNodeFactory _tableNodeFactory;
		private readonly TouchHook _touchHook;
        /// <summary>
        /// Filled by CardSetItemViewFactory so UnSubscribe can later detach the same three handlers
        /// from every row view.
        /// </summary>
        private readonly List<CardsSetView> _setItems;
        /// <summary>
        /// Created once in InitializeTable and reused by SetData and ResetScrollPosition.
        /// </summary>
        private TableNode _tableNode;
        
        #region Events

        public event Action<ICardView, ICardViewData> CardsIncreased = (c, i) => { };
        public event Action<ICardView, ICardViewData> CardsDecreased = (c, i) => { };
        public event Action<ICardView, ICardViewData> CardsInitialized = (c, i) => { };

        /// <summary>
        /// A settable property rather than an event, so assigning it replaces any earlier handler
        /// instead of adding another.
        /// </summary>
        public Action OnInfoButtonClick { get; set; } = () => { };
        public event Action<int> OnWheelSelected = (c) => { };
        public event Action OnSuperstarSelected = () => { };
        public event Action OnContinueSelected = () => { };
        public event Action OnChoseForMeTouched = () => { };
        public event Action OnTouch = () => { };

        #endregion

        #region Methods
        
        /// <summary>
        /// Null until InitTooltips runs; ShowTooltip and HideAllTooltips both read it.
        /// </summary>
        private Dictionary<TooltipType, TooltipStatesHolder> _tooltipStates;

        private readonly ICardsSelectionScreenAnalytics _analytics;
        
        /// <summary>
        /// The body uses _closeBtn and _placeCards, so it relies on InitializeComponents having
        /// filled the node fields before it runs.
        /// </summary>
        public CardsSelectionScreenView(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            IUIFactory uiFactory,
            TouchHook.Factory touchHookFactory,
            ITableNodeFactory tableNodeFactory,
            ICardsSelectionScreenAnalytics analytics)
            : base(node, contentManager)
        {
            _analytics = analytics;
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
            _setItems = new List<CardsSetView>();
            // Named after the view; ShowTooltip registers tooltip anchor nodes with it, and its
            // Canceled event becomes OnTouch.
            _touchHook = _touchHook = touchHookFactory("CardsSelectionScreenView"); 
            // The table must exist before the screen is shown and the handlers are attached,
            // because SetData and ResetScrollPosition use it.
            HandleCloseButton(_closeBtn);
            InitializeTable();
            Screen_Show();
            SubscribeInfoButton();
            SubscribeClose();
        }
        
        private void SubscribeClose()
        {
            Closed += OnClose;
        }

        private void UnSubscribeClose()
        {
            Closed -= OnClose;
        }

        /// <summary>
        /// Sends the close analytics event for every close result, whatever the bool value.
        /// </summary>
        private void OnClose(OperationResult<bool> result)
        {
            _analytics.LogOnPopupClose();
        }

        /// <summary>
        /// Public entry point for the bottom-panel setup; call it after ShowChooseForMePanel.
        /// </summary>
        public void InitializeBottomPanel()
        {
            InitBottomPanel();
        }

        /// <summary>
        /// The async posting returns a task tied to the state change, unlike CardsStates_Incoming,
        /// which posts the same event and returns nothing.
        /// </summary>
        public Task PlayCardsIncomeAnimation()
        {
            return _cardsStates.PostStateMachineEventAsync("incoming");
        }

        public Task PlayCardsOutcomeAnimation()
        {
            return _cardsStates.PostStateMachineEventAsync("outcoming");
        }
        
        /// <summary>
        /// Scrolls the table back to its origin; the task lets callers wait for the scroll to end.
        /// </summary>
        public Task ResetScrollPosition()
        {
            return _tableNode.ScrollToPositionAsync(Vector2D.Zero, 100);
        }

        private void SubscribeInfoButton()
        {
            _iBtn.Clicked += OnInfoButtonClickHandler;
        }

        private void UnSubscribeInfoButton()
        {
            _iBtn.Clicked -= OnInfoButtonClickHandler;
        }

        private void OnInfoButtonClickHandler()
        {
            OnInfoButtonClick();
        }

        /// <summary>
        /// Copies the sets into an array and passes its length, then initializes the table so rows
        /// are built from the new model.
        /// </summary>
        public void SetData(WOSCardsViewData viewData)
        {
            var items = new WrappedListModel<CardSetViewData>(
                viewData.SetsViewData.ToArray(),
                viewData.SetsViewData.Count);

            _tableNode.DataModel = items;
            // Initialize is called after the model is assigned, so the table builds its rows from
            // the new data.
            _tableNode.Initialize();
        }

        /// <summary>
        /// Hangs the background sound node under the screen root so it is shown and removed with
        /// the screen; DetachSoundNode takes it off again.
        /// </summary>
        public void AttachSoundNode(AbstractNode bgSoundNode)
        {
            _screen.AddChild(bgSoundNode);
        }

        public void DetachSoundNode(AbstractNode bgSoundNode)
        {
            _screen.RemoveChild(bgSoundNode);
        }

        /// <summary>
        /// Values other than First, Second and Third fall through without playing any sound.
        /// </summary>
        public void PlayIncreaseSound(IncreaseSoundType increaseSoundType)
        {
            switch (increaseSoundType)
            {
                case IncreaseSoundType.First:
                    SfxIncreaseBtn_SfxSelect1();
                    break;
                case IncreaseSoundType.Second:
                    SfxIncreaseBtn_SfxSelect2();
                    break;
                case IncreaseSoundType.Third:
                    SfxIncreaseBtn_SfxSelect3();
                    break;
            }
        }

        /// <summary>
        /// Tears down in a fixed order: touch hook first, then bottom panel and row subscriptions,
        /// then the info and close handlers, and the base teardown last.
        /// </summary>
        protected override void OnDeinitialize()
        {
            DisposeTooltips();
            DeInitBottomPanel();
            UnSubscribe();
            UnSubscribeInfoButton();
            UnSubscribeClose();
            base.OnDeinitialize();
        }

        /// <summary>
        /// Binds card-set data to CardsSetView rows made by CardSetItemViewFactory and keeps twenty
        /// row views cached ahead of use.
        /// </summary>
        private void InitializeTable()
        {
            DataViewBindingEx dataViewBinding = new DataViewBindingEx();
            
            dataViewBinding.Bind<CardSetViewData, CardsSetView>();
            dataViewBinding.RegisterViewFactory(CardSetItemViewFactory);
            dataViewBinding.PreCacheItem<CardsSetView>(20);
            
            // The table takes the size of the placeCards container and is then added as its child.
            _tableNode = _tableNodeFactory.Create(dataViewBinding, _placeCards.BoundingRect.Size());
            // Column width comes from a throwaway row view, so each column fits one card-set view.
            _tableNode.DefaultColumnWidth = GetDefaultScrollItemSize().Width;
            _placeCards.AddChild(_tableNode);
        }

        /// <summary>
        /// Every row view the table asks for passes through here, so each one forwards its card
        /// events and is tracked in _setItems.
        /// </summary>
        private CardsSetView CardSetItemViewFactory()
        {
            var view = _uiFactory.CreateAndInitialize<CardsSetView>();
            view.CardsIncreased += OnCardsIncreased;
            view.CardsDecreased += OnCardsDecreased;
            view.CardsInitialized += OnCardsInitialized;
            _setItems.Add(view);
            return view;
        }

        private void OnCardsIncreased(ICardView cardView, ICardViewData cardData)
        {
            CardsIncreased(cardView, cardData);
        }

        private void OnCardsDecreased(ICardView cardView, ICardViewData cardData)
        {
            CardsDecreased(cardView, cardData);
        }

        private void OnCardsInitialized(ICardView cardView, ICardViewData cardData)
        {
            CardsInitialized(cardView, cardData);
        }

        /// <summary>
        /// Detaches the three forwarders from each tracked row view; the views stay in the list.
        /// </summary>
        private void UnSubscribe()
        {
            _setItems.Each(c => c.CardsIncreased -= OnCardsIncreased);
            _setItems.Each(c => c.CardsDecreased -= OnCardsDecreased);
            _setItems.Each(c => c.CardsInitialized -= OnCardsInitialized);
        }
        
        /// <summary>
        /// The measuring view is built through the UI factory, not CardSetItemViewFactory, so it is
        /// neither subscribed nor tracked, and the using block disposes it once its size is read.
        /// </summary>
        private Size GetDefaultScrollItemSize()
        {
            using (var view = _uiFactory.CreateAndInitialize<CardsSetView>())
            {
                return new Size(view.ItemSize.Width, view.ItemSize.Height);
            }
        }

        public void SetInfoButtonHidden(bool value)
        {
            _iBtn.Hidden = value;
        }

        /// <summary>
        /// Sets only the Disabled flags of the checkbox, continue and choose-for-me buttons; their
        /// visual states stay as they were.
        /// </summary>
        public void DisableAllButtons(bool isDisabled)
        {
            _chosenBtnCheckbox.Disabled = isDisabled;
            _continueBtn.Disabled = isDisabled;
            _btnChooseForMebtnChooseForMe.Disabled = isDisabled;
        }

        /// <summary>
        /// Each state sets both the checkbox's visual state and its Disabled flag, so only Disabled
        /// blocks clicks.
        /// </summary>
        public void SetShowOnlySeletedButton(ShowOnlySelectedButtonState state)
        {
            switch (state)
            {
                case ShowOnlySelectedButtonState.Selected:
                    ChosenBtnCheckbox_Active();
                    _chosenBtnCheckbox.Disabled = false;
                    break;
                case ShowOnlySelectedButtonState.Unselected:
                    ChosenBtnCheckbox_Up();
                    _chosenBtnCheckbox.Disabled = false;
                    break;
                case ShowOnlySelectedButtonState.Disabled:
                    ChosenBtnCheckbox_Disable();
                    _chosenBtnCheckbox.Disabled = true;
                    break;
            }
        }
        #endregion

        #region Animations

        #region ScreenNode



        /// <summary>
        /// The methods below each post one named event to one scene node's state machine; the event
        /// names must match states defined in the scene resource.
        /// </summary>
        public void Screen_Hide()
        {
            _screen.PostStateMachineEvent("hide");
        }

        public void Screen_Show()
        {
            _screen.PostStateMachineEvent("show");
        }

        #endregion

        #region CardsStatesNode

        /// <summary>
        /// Fire-and-forget versions of the card-area transitions; PlayCardsIncomeAnimation and
        /// PlayCardsOutcomeAnimation post the same events with a task.
        /// </summary>
        public void CardsStates_Default()
        {
            _cardsStates.PostStateMachineEvent("default");
        }

        public void CardsStates_Incoming()
        {
            _cardsStates.PostStateMachineEvent("incoming");
        }

        public void CardsStates_IncomingStatic()
        {
            _cardsStates.PostStateMachineEvent("incomingStatic");
        }

        public void CardsStates_Outcoming()
        {
            _cardsStates.PostStateMachineEvent("outcoming");
        }

        public void CardsStates_OutcomingStatic()
        {
            _cardsStates.PostStateMachineEvent("outcomingStatic");
        }

        #endregion

        #region CloseBtnNode

        /// <summary>
        /// Hover and up states of the close button, sent with or without the hover sound.
        /// </summary>
        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        #endregion

        #region IBtnNode

        public void IBtn_NoSoundHover()
        {
            _iBtn.PostStateMachineEvent("noSoundHover");
        }

        public void IBtn_YesSoundHover()
        {
            _iBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void IBtn_Up()
        {
            _iBtn.PostStateMachineEvent("up");
        }

        #endregion

        #region ChosenBtnStateNode

        public void ChosenBtnState_ChosenInactive()
        {
            _chosenBtnState.PostStateMachineEvent("chosenInactive");
        }
        
        public void ChosenBtnState_ChosenActive()
        {
            _chosenBtnState.PostStateMachineEvent("chosenActive");
        }

        #endregion

		#region ChosenBtnCheckboxNode

		public void ChosenBtnCheckbox_Disable()
		{
			_chosenBtnCheckbox.PostStateMachineEvent("disable");
		}

		public void ChosenBtnCheckbox_Up()
		{
			_chosenBtnCheckbox.PostStateMachineEvent("up");
		}

		public void ChosenBtnCheckbox_Active()
		{
			_chosenBtnCheckbox.PostStateMachineEvent("active");
		}

		#endregion

		#region ContinueBtnNode

		public void ContinueBtn_NoSound()
		{
			_continueBtn.PostStateMachineEvent("noSound");
		}

		public void ContinueBtn_SfxGoBtn()
		{
			_continueBtn.PostStateMachineEvent("sfxGoBtn");
		}

		public void ContinueBtn_Up()
		{
			_continueBtn.PostStateMachineEvent("up");
		}

		public void ContinueBtn_Desable()
		{
			_continueBtn.PostStateMachineEvent("desable");
		}

		#endregion

		#region AttentionIconNode

		public void AttentionIcon_Default()
		{
			_attentionIcon.PostStateMachineEvent("default");
		}

		public void AttentionIcon_ShowAttentionIcon()
		{
			_attentionIcon.PostStateMachineEvent("showAttentionIcon");
		}

		#endregion

		#region SuperStarBtnNode

		public void SuperStarBtn_Up()
		{
			_superStarBtn.PostStateMachineEvent("up");
		}

		#endregion

		#region SuperStarNode

		public void SuperStar_DefaultAnim()
		{
			_superStar.PostStateMachineEvent("defaultAnim");
		}

		public void SuperStar_AnimOpenStars()
		{
			_superStar.PostStateMachineEvent("animOpenStars");
		}

		public void SuperStar_AnimOpen()
		{
			_superStar.PostStateMachineEvent("animOpen");
		}

		public void SuperStar_AnimOpenStatic()
		{
			_superStar.PostStateMachineEvent("animOpenStatic");
		}

		public void SuperStar_AnimClose()
		{
			_superStar.PostStateMachineEvent("animClose");
		}

		public void SuperStar_FinalAnim()
		{
			_superStar.PostStateMachineEvent("finalAnim");
		}

		#endregion

		#region CardsCount10Node

		/// <summary>
		/// Counter container for a maximum of ten cards; OpenCardsCounter sends it the same
		/// "active" event when MaxCount is 10.
		/// </summary>
		public void CardsCount10_Default()
		{
			_cardsCount10.PostStateMachineEvent("default");
		}

		public void CardsCount10_Active()
		{
			_cardsCount10.PostStateMachineEvent("active");
		}

		#endregion

		#region CardsCount10cardsNode

		/// <summary>
		/// The N-card counter nodes take "1Card" to "NCard" and "backTo(N-1)Card" down to
		/// "backTo0Card", the same names SuperStarCardsAnimator builds from its format strings.
		/// </summary>
		public void CardsCount10cards_1Card()
		{
			_cardsCount10cards.PostStateMachineEvent("1Card");
		}

		public void CardsCount10cards_2Card()
		{
			_cardsCount10cards.PostStateMachineEvent("2Card");
		}

		public void CardsCount10cards_3Card()
		{
			_cardsCount10cards.PostStateMachineEvent("3Card");
		}

		public void CardsCount10cards_4Card()
		{
			_cardsCount10cards.PostStateMachineEvent("4Card");
		}

		public void CardsCount10cards_5Card()
		{
			_cardsCount10cards.PostStateMachineEvent("5Card");
		}

		public void CardsCount10cards_6Card()
		{
			_cardsCount10cards.PostStateMachineEvent("6Card");
		}

		public void CardsCount10cards_7Card()
		{
			_cardsCount10cards.PostStateMachineEvent("7Card");
		}

		public void CardsCount10cards_8Card()
		{
			_cardsCount10cards.PostStateMachineEvent("8Card");
		}

		public void CardsCount10cards_9Card()
		{
			_cardsCount10cards.PostStateMachineEvent("9Card");
		}

		public void CardsCount10cards_10Card()
		{
			_cardsCount10cards.PostStateMachineEvent("10Card");
		}

		/// <summary>
		/// Backward steps run from one below the maximum down to zero, so this node offers
		/// "backTo9Card" to "backTo0Card".
		/// </summary>
		public void CardsCount10cards_BackTo9Card()
		{
			_cardsCount10cards.PostStateMachineEvent("backTo9Card");
		}

		public void CardsCount10cards_BackTo8Card()
		{
			_cardsCount10cards.PostStateMachineEvent("backTo8Card");
		}

		public void CardsCount10cards_BackTo7Card()
		{
			_cardsCount10cards.PostStateMachineEvent("backTo7Card");
		}

		public void CardsCount10cards_BackTo6Card()
		{
			_cardsCount10cards.PostStateMachineEvent("backTo6Card");
		}

		public void CardsCount10cards_BackTo5Card()
		{
			_cardsCount10cards.PostStateMachineEvent("backTo5Card");
		}

		public void CardsCount10cards_BackTo4Card()
		{
			_cardsCount10cards.PostStateMachineEvent("backTo4Card");
		}

		public void CardsCount10cards_BackTo3Card()
		{
			_cardsCount10cards.PostStateMachineEvent("backTo3Card");
		}

		public void CardsCount10cards_BackTo2Card()
		{
			_cardsCount10cards.PostStateMachineEvent("backTo2Card");
		}

		public void CardsCount10cards_BackTo1Card()
		{
			_cardsCount10cards.PostStateMachineEvent("backTo1Card");
		}

		public void CardsCount10cards_BackTo0Card()
		{
			_cardsCount10cards.PostStateMachineEvent("backTo0Card");
		}

		#endregion

		#region CardsCount9Node

		public void CardsCount9_Default()
		{
			_cardsCount9.PostStateMachineEvent("default");
		}

		public void CardsCount9_Active()
		{
			_cardsCount9.PostStateMachineEvent("active");
		}

		#endregion

		#region CardsCount9cardsNode

		public void CardsCount9cards_1Card()
		{
			_cardsCount9cards.PostStateMachineEvent("1Card");
		}

		public void CardsCount9cards_2Card()
		{
			_cardsCount9cards.PostStateMachineEvent("2Card");
		}

		public void CardsCount9cards_3Card()
		{
			_cardsCount9cards.PostStateMachineEvent("3Card");
		}

		public void CardsCount9cards_4Card()
		{
			_cardsCount9cards.PostStateMachineEvent("4Card");
		}

		public void CardsCount9cards_5Card()
		{
			_cardsCount9cards.PostStateMachineEvent("5Card");
		}

		public void CardsCount9cards_6Card()
		{
			_cardsCount9cards.PostStateMachineEvent("6Card");
		}

		public void CardsCount9cards_7Card()
		{
			_cardsCount9cards.PostStateMachineEvent("7Card");
		}

		public void CardsCount9cards_8Card()
		{
			_cardsCount9cards.PostStateMachineEvent("8Card");
		}

		public void CardsCount9cards_9Card()
		{
			_cardsCount9cards.PostStateMachineEvent("9Card");
		}

		public void CardsCount9cards_BackTo8Card()
		{
			_cardsCount9cards.PostStateMachineEvent("backTo8Card");
		}

		public void CardsCount9cards_BackTo7Card()
		{
			_cardsCount9cards.PostStateMachineEvent("backTo7Card");
		}

		public void CardsCount9cards_BackTo6Card()
		{
			_cardsCount9cards.PostStateMachineEvent("backTo6Card");
		}

		public void CardsCount9cards_BackTo5Card()
		{
			_cardsCount9cards.PostStateMachineEvent("backTo5Card");
		}

		public void CardsCount9cards_BackTo4Card()
		{
			_cardsCount9cards.PostStateMachineEvent("backTo4Card");
		}

		public void CardsCount9cards_BackTo3Card()
		{
			_cardsCount9cards.PostStateMachineEvent("backTo3Card");
		}

		public void CardsCount9cards_BackTo2Card()
		{
			_cardsCount9cards.PostStateMachineEvent("backTo2Card");
		}

		public void CardsCount9cards_BackTo1Card()
		{
			_cardsCount9cards.PostStateMachineEvent("backTo1Card");
		}

		public void CardsCount9cards_BackTo0Card()
		{
			_cardsCount9cards.PostStateMachineEvent("backTo0Card");
		}

		#endregion

		#region CardsCount8Node

		public void CardsCount8_Default()
		{
			_cardsCount8.PostStateMachineEvent("default");
		}

		public void CardsCount8_Active()
		{
			_cardsCount8.PostStateMachineEvent("active");
		}

		#endregion

		#region CardsCount8cardsNode

		public void CardsCount8cards_1Card()
		{
			_cardsCount8cards.PostStateMachineEvent("1Card");
		}

		public void CardsCount8cards_2Card()
		{
			_cardsCount8cards.PostStateMachineEvent("2Card");
		}

		public void CardsCount8cards_3Card()
		{
			_cardsCount8cards.PostStateMachineEvent("3Card");
		}

		public void CardsCount8cards_4Card()
		{
			_cardsCount8cards.PostStateMachineEvent("4Card");
		}

		public void CardsCount8cards_5Card()
		{
			_cardsCount8cards.PostStateMachineEvent("5Card");
		}

		public void CardsCount8cards_6Card()
		{
			_cardsCount8cards.PostStateMachineEvent("6Card");
		}

		public void CardsCount8cards_7Card()
		{
			_cardsCount8cards.PostStateMachineEvent("7Card");
		}

		public void CardsCount8cards_8Card()
		{
			_cardsCount8cards.PostStateMachineEvent("8Card");
		}

		public void CardsCount8cards_BackTo7Card()
		{
			_cardsCount8cards.PostStateMachineEvent("backTo7Card");
		}

		public void CardsCount8cards_BackTo6Card()
		{
			_cardsCount8cards.PostStateMachineEvent("backTo6Card");
		}

		public void CardsCount8cards_BackTo5Card()
		{
			_cardsCount8cards.PostStateMachineEvent("backTo5Card");
		}

		public void CardsCount8cards_BackTo4Card()
		{
			_cardsCount8cards.PostStateMachineEvent("backTo4Card");
		}

		public void CardsCount8cards_BackTo3Card()
		{
			_cardsCount8cards.PostStateMachineEvent("backTo3Card");
		}

		public void CardsCount8cards_BackTo2Card()
		{
			_cardsCount8cards.PostStateMachineEvent("backTo2Card");
		}

		public void CardsCount8cards_BackTo1Card()
		{
			_cardsCount8cards.PostStateMachineEvent("backTo1Card");
		}

		public void CardsCount8cards_BackTo0Card()
		{
			_cardsCount8cards.PostStateMachineEvent("backTo0Card");
		}

		#endregion

		#region CardsCount7Node

		public void CardsCount7_Default()
		{
			_cardsCount7.PostStateMachineEvent("default");
		}

		public void CardsCount7_Active()
		{
			_cardsCount7.PostStateMachineEvent("active");
		}

		#endregion

		#region CardsCount7cardsNode

		public void CardsCount7cards_1Card()
		{
			_cardsCount7cards.PostStateMachineEvent("1Card");
		}

		public void CardsCount7cards_2Card()
		{
			_cardsCount7cards.PostStateMachineEvent("2Card");
		}

		public void CardsCount7cards_3Card()
		{
			_cardsCount7cards.PostStateMachineEvent("3Card");
		}

		public void CardsCount7cards_4Card()
		{
			_cardsCount7cards.PostStateMachineEvent("4Card");
		}

		public void CardsCount7cards_5Card()
		{
			_cardsCount7cards.PostStateMachineEvent("5Card");
		}

		public void CardsCount7cards_6Card()
		{
			_cardsCount7cards.PostStateMachineEvent("6Card");
		}

		public void CardsCount7cards_7Card()
		{
			_cardsCount7cards.PostStateMachineEvent("7Card");
		}

		public void CardsCount7cards_BackTo6Card()
		{
			_cardsCount7cards.PostStateMachineEvent("backTo6Card");
		}

		public void CardsCount7cards_BackTo5Card()
		{
			_cardsCount7cards.PostStateMachineEvent("backTo5Card");
		}

		public void CardsCount7cards_BackTo4Card()
		{
			_cardsCount7cards.PostStateMachineEvent("backTo4Card");
		}

		public void CardsCount7cards_BackTo3Card()
		{
			_cardsCount7cards.PostStateMachineEvent("backTo3Card");
		}

		public void CardsCount7cards_BackTo2Card()
		{
			_cardsCount7cards.PostStateMachineEvent("backTo2Card");
		}

		public void CardsCount7cards_BackTo1Card()
		{
			_cardsCount7cards.PostStateMachineEvent("backTo1Card");
		}

		public void CardsCount7cards_BackTo0Card()
		{
			_cardsCount7cards.PostStateMachineEvent("backTo0Card");
		}

		#endregion

		#region CardsCount6Node

		public void CardsCount6_Default()
		{
			_cardsCount6.PostStateMachineEvent("default");
		}

		public void CardsCount6_Active()
		{
			_cardsCount6.PostStateMachineEvent("active");
		}

		#endregion

		#region CardsCount6cardsNode

		public void CardsCount6cards_1Card()
		{
			_cardsCount6cards.PostStateMachineEvent("1Card");
		}

		public void CardsCount6cards_2Card()
		{
			_cardsCount6cards.PostStateMachineEvent("2Card");
		}

		public void CardsCount6cards_3Card()
		{
			_cardsCount6cards.PostStateMachineEvent("3Card");
		}

		public void CardsCount6cards_4Card()
		{
			_cardsCount6cards.PostStateMachineEvent("4Card");
		}

		public void CardsCount6cards_5Card()
		{
			_cardsCount6cards.PostStateMachineEvent("5Card");
		}

		public void CardsCount6cards_6Card()
		{
			_cardsCount6cards.PostStateMachineEvent("6Card");
		}

		public void CardsCount6cards_BackTo5Card()
		{
			_cardsCount6cards.PostStateMachineEvent("backTo5Card");
		}

		public void CardsCount6cards_BackTo4Card()
		{
			_cardsCount6cards.PostStateMachineEvent("backTo4Card");
		}

		public void CardsCount6cards_BackTo3Card()
		{
			_cardsCount6cards.PostStateMachineEvent("backTo3Card");
		}

		public void CardsCount6cards_BackTo2Card()
		{
			_cardsCount6cards.PostStateMachineEvent("backTo2Card");
		}

		public void CardsCount6cards_BackTo1Card()
		{
			_cardsCount6cards.PostStateMachineEvent("backTo1Card");
		}

		public void CardsCount6cards_BackTo0Card()
		{
			_cardsCount6cards.PostStateMachineEvent("backTo0Card");
		}

		#endregion

		#region CardsCount5Node

		public void CardsCount5_Default()
		{
			_cardsCount5.PostStateMachineEvent("default");
		}

		public void CardsCount5_Active()
		{
			_cardsCount5.PostStateMachineEvent("active");
		}

		#endregion

		#region CardsCount5cardsNode

		public void CardsCount5cards_1Card()
		{
			_cardsCount5cards.PostStateMachineEvent("1Card");
		}

		public void CardsCount5cards_2Card()
		{
			_cardsCount5cards.PostStateMachineEvent("2Card");
		}

		public void CardsCount5cards_3Card()
		{
			_cardsCount5cards.PostStateMachineEvent("3Card");
		}

		public void CardsCount5cards_4Card()
		{
			_cardsCount5cards.PostStateMachineEvent("4Card");
		}

		public void CardsCount5cards_5Card()
		{
			_cardsCount5cards.PostStateMachineEvent("5Card");
		}

		public void CardsCount5cards_BackTo4Card()
		{
			_cardsCount5cards.PostStateMachineEvent("backTo4Card");
		}

		public void CardsCount5cards_BackTo3Card()
		{
			_cardsCount5cards.PostStateMachineEvent("backTo3Card");
		}

		public void CardsCount5cards_BackTo2Card()
		{
			_cardsCount5cards.PostStateMachineEvent("backTo2Card");
		}

		public void CardsCount5cards_BackTo1Card()
		{
			_cardsCount5cards.PostStateMachineEvent("backTo1Card");
		}

		public void CardsCount5cards_BackTo0Card()
		{
			_cardsCount5cards.PostStateMachineEvent("backTo0Card");
		}

		#endregion

		#region CardsCount4Node

		public void CardsCount4_Default()
		{
			_cardsCount4.PostStateMachineEvent("default");
		}

		public void CardsCount4_Active()
		{
			_cardsCount4.PostStateMachineEvent("active");
		}

		#endregion

		#region CardsCount4cardsNode

		public void CardsCount4cards_1Card()
		{
			_cardsCount4cards.PostStateMachineEvent("1Card");
		}

		public void CardsCount4cards_2Card()
		{
			_cardsCount4cards.PostStateMachineEvent("2Card");
		}

		public void CardsCount4cards_3Card()
		{
			_cardsCount4cards.PostStateMachineEvent("3Card");
		}

		public void CardsCount4cards_4Card()
		{
			_cardsCount4cards.PostStateMachineEvent("4Card");
		}

		public void CardsCount4cards_BackTo3Card()
		{
			_cardsCount4cards.PostStateMachineEvent("backTo3Card");
		}

		public void CardsCount4cards_BackTo2Card()
		{
			_cardsCount4cards.PostStateMachineEvent("backTo2Card");
		}

		public void CardsCount4cards_BackTo1Card()
		{
			_cardsCount4cards.PostStateMachineEvent("backTo1Card");
		}

		public void CardsCount4cards_BackTo0Card()
		{
			_cardsCount4cards.PostStateMachineEvent("backTo0Card");
		}

		#endregion

		#region CardsCount3Node

		public void CardsCount3_Default()
		{
			_cardsCount3.PostStateMachineEvent("default");
		}

		public void CardsCount3_Active()
		{
			_cardsCount3.PostStateMachineEvent("active");
		}

		#endregion

		#region CardsCount3cardsNode

		public void CardsCount3cards_1Card()
		{
			_cardsCount3cards.PostStateMachineEvent("1Card");
		}

		public void CardsCount3cards_2Card()
		{
			_cardsCount3cards.PostStateMachineEvent("2Card");
		}

		public void CardsCount3cards_3Card()
		{
			_cardsCount3cards.PostStateMachineEvent("3Card");
		}

		public void CardsCount3cards_BackTo2Card()
		{
			_cardsCount3cards.PostStateMachineEvent("backTo2Card");
		}

		public void CardsCount3cards_BackTo1Card()
		{
			_cardsCount3cards.PostStateMachineEvent("backTo1Card");
		}

		public void CardsCount3cards_BackTo0Card()
		{
			_cardsCount3cards.PostStateMachineEvent("backTo0Card");
		}

		#endregion

		#region CardsCount2Node

		public void CardsCount2_Default()
		{
			_cardsCount2.PostStateMachineEvent("default");
		}

		public void CardsCount2_Active()
		{
			_cardsCount2.PostStateMachineEvent("active");
		}

		#endregion

		#region CardsCount2cardsNode

		public void CardsCount2cards_1Card()
		{
			_cardsCount2cards.PostStateMachineEvent("1Card");
		}

		public void CardsCount2cards_2Card()
		{
			_cardsCount2cards.PostStateMachineEvent("2Card");
		}

		public void CardsCount2cards_BackTo1Card()
		{
			_cardsCount2cards.PostStateMachineEvent("backTo1Card");
		}

		public void CardsCount2cards_BackTo0Card()
		{
			_cardsCount2cards.PostStateMachineEvent("backTo0Card");
		}

		#endregion

		#region CardsCount1Node

		public void CardsCount1_Default()
		{
			_cardsCount1.PostStateMachineEvent("default");
		}

		public void CardsCount1_Active()
		{
			_cardsCount1.PostStateMachineEvent("active");
		}

		#endregion

		#region CardsCount1cardsNode

		/// <summary>
		/// The one-card counter has only one step up and one step back to zero.
		/// </summary>
		public void CardsCount1cards_1Card()
		{
			_cardsCount1cards.PostStateMachineEvent("1Card");
		}

		public void CardsCount1cards_BackTo0Card()
		{
			_cardsCount1cards.PostStateMachineEvent("backTo0Card");
		}

		#endregion

		#region BtnChooseForMeNode

		public void BtnChooseForMe_InactiveBtn()
		{
			_btnChooseForMe.PostStateMachineEvent("inactiveBtn");
		}

		public void BtnChooseForMe_ActiveBtn()
		{
			_btnChooseForMe.PostStateMachineEvent("activeBtn");
		}

		#endregion

		#region BtnChooseForMebtnChooseForMeNode

		/// <summary>
		/// Visual states of the inner choose-for-me button, driven by SetChooseForMeEnabled.
		/// </summary>
		public void BtnChooseForMebtnChooseForMe_Up()
		{
			_btnChooseForMebtnChooseForMe.PostStateMachineEvent("up");
		}

		public void BtnChooseForMebtnChooseForMe_Disable()
		{
			_btnChooseForMebtnChooseForMe.PostStateMachineEvent("disable");
		}

		#endregion

		#region ButtonTxtNode

		/// <summary>
		/// Label states switched by SwitchChooseForMeToDeselectAll.
		/// </summary>
		public void ButtonTxt_ChooseForMe()
		{
			_buttonTxt.PostStateMachineEvent("chooseForMe");
		}

		public void ButtonTxt_DeselectChosen()
		{
			_buttonTxt.PostStateMachineEvent("deselectChosen");
		}

		#endregion

		#region BtnChooseForMeTooltipNode

		/// <summary>
		/// Tooltip-button states; the active state is shown when choose-for-me is disabled.
		/// </summary>
		public void BtnChooseForMeTooltip_InactiveBtnTooltip()
		{
			_btnChooseForMeTooltip.PostStateMachineEvent("inactiveBtnTooltip");
		}

		public void BtnChooseForMeTooltip_ActiveBtnTooltip()
		{
			_btnChooseForMeTooltip.PostStateMachineEvent("activeBtnTooltip");
		}

		#endregion

		#region BtnChooseForMeTooltipbtnChooseForMeTooltipNode

		public void BtnChooseForMeTooltipbtnChooseForMeTooltip_Up()
		{
			_btnChooseForMeTooltipbtnChooseForMeTooltip.PostStateMachineEvent("up");
		}

		#endregion

		#region ProgressBarChooseForMeStateNode

		public void ProgressBarChooseForMeState_InactiveProgress()
		{
			_progressBarChooseForMeState.PostStateMachineEvent("inactiveProgress");
		}

		public void ProgressBarChooseForMeState_ActiveChooseForMeProgress()
		{
			_progressBarChooseForMeState.PostStateMachineEvent("activeChooseForMeProgress");
		}

		#endregion

		#region StarsAnimChooseNode

		public void StarsAnimChoose_Default()
		{
			_starsAnimChoose.PostStateMachineEvent("default");
		}

		public void StarsAnimChoose_Anim()
		{
			_starsAnimChoose.PostStateMachineEvent("anim");
		}

		#endregion

		#region BtnWheel0Node

		public void BtnWheel0_Up()
		{
			_btnWheel0.PostStateMachineEvent("up");
		}

		#endregion

		#region Wheel0Node

		public void Wheel0_Default()
		{
			_wheel0.PostStateMachineEvent("default");
		}

		public void Wheel0_Win()
		{
			_wheel0.PostStateMachineEvent("win");
		}

		#endregion

		#region BtnWheel1Node

		public void BtnWheel1_Up()
		{
			_btnWheel1.PostStateMachineEvent("up");
		}

		#endregion

		#region Wheel1Node

		public void Wheel1_Default()
		{
			_wheel1.PostStateMachineEvent("default");
		}

		public void Wheel1_Win()
		{
			_wheel1.PostStateMachineEvent("win");
		}

		#endregion

		#region BtnWheel2Node

		public void BtnWheel2_Up()
		{
			_btnWheel2.PostStateMachineEvent("up");
		}

		#endregion

		#region Wheel2Node

		public void Wheel2_Default()
		{
			_wheel2.PostStateMachineEvent("default");
		}

		/// <summary>
		/// Wheel 2's win event is "winAnim", whereas wheels 0 and 1 use "win";
		/// InitializeSegmentedMapping passes this method as wheel 2's win action.
		/// </summary>
		public void Wheel2_WinAnim()
		{
			_wheel2.PostStateMachineEvent("winAnim");
		}

		#endregion

		#region WinUpTo1stWheelTooltipNode

		public void WinUpTo1stWheelTooltip_Default()
		{
			_winUpTo1stWheelTooltip.PostStateMachineEvent("default");
		}

		public void WinUpTo1stWheelTooltip_Active()
		{
			_winUpTo1stWheelTooltip.PostStateMachineEvent("active");
		}

		#endregion

		#region WinUpTo1stWheelTooltipcardsVariationNode

		/// <summary>
		/// Each wheel tooltip's inner cardsVariation node has four layouts; the tooltip activators
		/// use only the two ChooseForMe ones, chosen by IsArchive.
		/// </summary>
		public void WinUpTo1stWheelTooltipcardsVariation_WithoutCards()
		{
			_winUpTo1stWheelTooltipcardsVariation.PostStateMachineEvent("withoutCards");
		}

		public void WinUpTo1stWheelTooltipcardsVariation_WithCards()
		{
			_winUpTo1stWheelTooltipcardsVariation.PostStateMachineEvent("withCards");
		}

		public void WinUpTo1stWheelTooltipcardsVariation_WithoutCardsChooseForMe()
		{
			_winUpTo1stWheelTooltipcardsVariation.PostStateMachineEvent("withoutCardsChooseForMe");
		}

		public void WinUpTo1stWheelTooltipcardsVariation_WithCardsChooseForMe()
		{
			_winUpTo1stWheelTooltipcardsVariation.PostStateMachineEvent("withCardsChooseForMe");
		}

		#endregion

		#region WinUpTo2ndWheelTooltipNode

		public void WinUpTo2ndWheelTooltip_Default()
		{
			_winUpTo2ndWheelTooltip.PostStateMachineEvent("default");
		}

		public void WinUpTo2ndWheelTooltip_Active()
		{
			_winUpTo2ndWheelTooltip.PostStateMachineEvent("active");
		}

		#endregion

		#region WinUpTo2ndWheelTooltipcardsVariationNode

		public void WinUpTo2ndWheelTooltipcardsVariation_WithoutCards()
		{
			_winUpTo2ndWheelTooltipcardsVariation.PostStateMachineEvent("withoutCards");
		}

		public void WinUpTo2ndWheelTooltipcardsVariation_WithCards()
		{
			_winUpTo2ndWheelTooltipcardsVariation.PostStateMachineEvent("withCards");
		}

		public void WinUpTo2ndWheelTooltipcardsVariation_WithoutCardsChooseForMe()
		{
			_winUpTo2ndWheelTooltipcardsVariation.PostStateMachineEvent("withoutCardsChooseForMe");
		}

		public void WinUpTo2ndWheelTooltipcardsVariation_WithCardsChooseForMe()
		{
			_winUpTo2ndWheelTooltipcardsVariation.PostStateMachineEvent("withCardsChooseForMe");
		}

		#endregion

		#region WinUpTo3rdWheelTooltipNode

		public void WinUpTo3rdWheelTooltip_Default()
		{
			_winUpTo3rdWheelTooltip.PostStateMachineEvent("default");
		}

		public void WinUpTo3rdWheelTooltip_Active()
		{
			_winUpTo3rdWheelTooltip.PostStateMachineEvent("active");
		}

		#endregion

		#region WinUpTo3rdWheelTooltipcardsVariationNode

		public void WinUpTo3rdWheelTooltipcardsVariation_WithoutCards()
		{
			_winUpTo3rdWheelTooltipcardsVariation.PostStateMachineEvent("withoutCards");
		}

		public void WinUpTo3rdWheelTooltipcardsVariation_WithCards()
		{
			_winUpTo3rdWheelTooltipcardsVariation.PostStateMachineEvent("withCards");
		}

		public void WinUpTo3rdWheelTooltipcardsVariation_WithoutCardsChooseForMe()
		{
			_winUpTo3rdWheelTooltipcardsVariation.PostStateMachineEvent("withoutCardsChooseForMe");
		}

		public void WinUpTo3rdWheelTooltipcardsVariation_WithCardsChooseForMe()
		{
			_winUpTo3rdWheelTooltipcardsVariation.PostStateMachineEvent("withCardsChooseForMe");
		}

		#endregion

		#region SuperStarWheelInfoTooltipNode

		public void SuperStarWheelInfoTooltip_Default()
		{
			_superStarWheelInfoTooltip.PostStateMachineEvent("default");
		}

		public void SuperStarWheelInfoTooltip_Active()
		{
			_superStarWheelInfoTooltip.PostStateMachineEvent("active");
		}

		#endregion

		#region SuperStarActivatedTooltipNode

		public void SuperStarActivatedTooltip_Default()
		{
			_superStarActivatedTooltip.PostStateMachineEvent("default");
		}

		public void SuperStarActivatedTooltip_Active()
		{
			_superStarActivatedTooltip.PostStateMachineEvent("active");
		}

		#endregion

		#region ExchangeMoreCardsAndStarsTooltipNode

		public void ExchangeMoreCardsAndStarsTooltip_Default()
		{
			_exchangeMoreCardsAndStarsTooltip.PostStateMachineEvent("default");
		}

		public void ExchangeMoreCardsAndStarsTooltip_Active()
		{
			_exchangeMoreCardsAndStarsTooltip.PostStateMachineEvent("active");
		}

		#endregion

		#region ExchangeMoreStarsTooltipNode

		public void ExchangeMoreStarsTooltip_Default()
		{
			_exchangeMoreStarsTooltip.PostStateMachineEvent("default");
		}

		public void ExchangeMoreStarsTooltip_Active()
		{
			_exchangeMoreStarsTooltip.PostStateMachineEvent("active");
		}

		#endregion

		#region ExchangeMoreCardsTooltipNode

		public void ExchangeMoreCardsTooltip_Default()
		{
			_exchangeMoreCardsTooltip.PostStateMachineEvent("default");
		}

		public void ExchangeMoreCardsTooltip_Active()
		{
			_exchangeMoreCardsTooltip.PostStateMachineEvent("active");
		}

		#endregion

		#region ChooseForMeTooltipNode

		public void ChooseForMeTooltip_Default()
		{
			_chooseForMeTooltip.PostStateMachineEvent("default");
		}

		public void ChooseForMeTooltip_Active()
		{
			_chooseForMeTooltip.PostStateMachineEvent("active");
		}

		#endregion

		#region MainStarsAnimNode

		/// <summary>
		/// Main stars animation states; PlayChooseForMeAnimation plays starsStart and
		/// PlayDeselectAllAnimation plays starsBack.
		/// </summary>
		public void MainStarsAnim_Default()
		{
			_mainStarsAnim.PostStateMachineEvent("default");
		}

		public void MainStarsAnim_StarsStart()
		{
			_mainStarsAnim.PostStateMachineEvent("starsStart");
		}

		public void MainStarsAnim_StarsBack()
		{
			_mainStarsAnim.PostStateMachineEvent("starsBack");
		}

		#endregion

		#region SfxIncreaseBtnNode

		public void SfxIncreaseBtn_OffSFX()
		{
			_sfxIncreaseBtn.PostStateMachineEvent("offSFX");
		}

		/// <summary>
		/// The three select sounds are chosen by PlayIncreaseSound from its enum argument.
		/// </summary>
		public void SfxIncreaseBtn_SfxSelect1()
		{
			_sfxIncreaseBtn.PostStateMachineEvent("sfxSelect_1");
		}

		public void SfxIncreaseBtn_SfxSelect2()
		{
			_sfxIncreaseBtn.PostStateMachineEvent("sfxSelect_2");
		}

		public void SfxIncreaseBtn_SfxSelect3()
		{
			_sfxIncreaseBtn.PostStateMachineEvent("sfxSelect_3");
		}

		#endregion

		#region SfxTransitionNode

		/// <summary>
		/// Transition sound states; nothing shown here calls them.
		/// </summary>
		public void SfxTransition_Off()
		{
			_sfxTransition.PostStateMachineEvent("off");
		}

		public void SfxTransition_PlayTransition()
		{
			_sfxTransition.PostStateMachineEvent("playTransition");
		}

		#endregion

		#endregion

		#region Elements

		/// <summary>
		/// Finds each node by id under an already found parent, so the same id, such as "cards" or
		/// "cardsVariation", resolves to a different node under each parent.
		/// </summary>
		protected override void InitializeComponents()
		{
			// Every later lookup hangs off the screen node, so it has to be found first.
			_screen = _sceneObject.FindById<ControlNode>("screen");
			_cardsStates = _screen.FindById<ControlNode>("cardsStates");
			_titleHolder = _screen.FindById<ContainerNode>("TitleHolder");
			_closeBtn = _screen.FindById<ButtonNode>("CloseBtn");
			_iBtn = _screen.FindById<ButtonNode>("iBtn");
			_bottomPanel = _screen.FindById<ContainerNode>("bottomPanel");
			_mainStarsAnim = _screen.FindById<ControlNode>("mainStarsAnim");
			_sfxIncreaseBtn = _screen.FindById<ControlNode>("sfxIncreaseBtn");
			_sfxTransition = _screen.FindById<ControlNode>("sfxTransition");
			_cardsScrollHolder = _cardsStates.FindById<ContainerNode>("cardsScrollHolder");
			_chosenBtnState = _bottomPanel.FindById<ControlNode>("chosenBtnState");
			_continueBtn = _bottomPanel.FindById<ButtonNode>("continueBtn");
			_remainingTxt = _bottomPanel.FindById<BitmapTextNode>("remainingTxt");
			_remainingNum = _bottomPanel.FindById<BitmapTextNode>("remainingNum");
			_superStarBtn = _bottomPanel.FindById<ButtonNode>("superStarBtn");
			_btnChooseForMe = _bottomPanel.FindById<ControlNode>("btnChooseForMe");
			_btnChooseForMeTooltip = _bottomPanel.FindById<ControlNode>("btnChooseForMeTooltip");
			_progressBarChooseForMeState = _bottomPanel.FindById<ControlNode>("progressBarChooseForMeState");
			_tooltips = _bottomPanel.FindById<ContainerNode>("tooltips");
			_placeCards = _cardsScrollHolder.FindById<ContainerNode>("placeCards");
			_chosenBtnCheckbox = _chosenBtnState.FindById<ButtonNode>("chosenBtnCheckbox");
			_attentionIcon = _continueBtn.FindById<ControlNode>("attentionIcon");
			_superStar = _superStarBtn.FindById<ControlNode>("superStar");
			_btnChooseForMebtnChooseForMe = _btnChooseForMe.FindById<ButtonNode>("btnChooseForMe");
			_btnChooseForMeTooltipbtnChooseForMeTooltip = _btnChooseForMeTooltip.FindById<ButtonNode>("btnChooseForMeTooltip");
			_progressBar = _progressBarChooseForMeState.FindById<ProgressBarNode>("progressBar");
			_winUpTo1stWheelTooltip = _tooltips.FindById<ControlNode>("winUpTo1stWheelTooltip");
			_winUpTo2ndWheelTooltip = _tooltips.FindById<ControlNode>("winUpTo2ndWheelTooltip");
			_winUpTo3rdWheelTooltip = _tooltips.FindById<ControlNode>("winUpTo3rdWheelTooltip");
			_superStarWheelInfoTooltip = _tooltips.FindById<ControlNode>("superStarWheelInfoTooltip");
			_superStarActivatedTooltip = _tooltips.FindById<ControlNode>("superStarActivatedTooltip");
			_exchangeMoreCardsAndStarsTooltip = _tooltips.FindById<ControlNode>("exchangeMoreCardsAndStarsTooltip");
			_exchangeMoreStarsTooltip = _tooltips.FindById<ControlNode>("exchangeMoreStarsTooltip");
			_exchangeMoreCardsTooltip = _tooltips.FindById<ControlNode>("exchangeMoreCardsTooltip");
			_chooseForMeTooltip = _tooltips.FindById<ControlNode>("chooseForMeTooltip");
			// Returns every match rather than the first, hence the collection type of the field.
			_continueBtngoSpinTxt = _continueBtn.FindAllById<BitmapTextNode>("goSpinTxt");
			_chosenBtnCheckboxTxt = _chosenBtnCheckbox.FindById<BitmapTextNode>("chosenBtnCheckboxTxt");
			_superStarTxt = _superStar.FindById<BitmapTextNode>("superStarTxt");
			_cardsCount10 = _superStar.FindById<ControlNode>("cardsCount10");
			_cardsCount9 = _superStar.FindById<ControlNode>("cardsCount9");
			_cardsCount8 = _superStar.FindById<ControlNode>("cardsCount8");
			_cardsCount7 = _superStar.FindById<ControlNode>("cardsCount7");
			_cardsCount6 = _superStar.FindById<ControlNode>("cardsCount6");
			_cardsCount5 = _superStar.FindById<ControlNode>("cardsCount5");
			_cardsCount4 = _superStar.FindById<ControlNode>("cardsCount4");
			_cardsCount3 = _superStar.FindById<ControlNode>("cardsCount3");
			_cardsCount2 = _superStar.FindById<ControlNode>("cardsCount2");
			_cardsCount1 = _superStar.FindById<ControlNode>("cardsCount1");
			_buttonTxt = _btnChooseForMebtnChooseForMe.FindById<ControlNode>("buttonTxt");
			_starsAnimChoose = _progressBar.FindById<ControlNode>("starsAnimChoose");
			_btnWheel0 = _progressBar.FindById<ButtonNode>("btnWheel0");
			_btnWheel1 = _progressBar.FindById<ButtonNode>("btnWheel1");
			_btnWheel2 = _progressBar.FindById<ButtonNode>("btnWheel2");
			_num0 = _progressBar.FindById<BitmapTextNode>("num0");
			_num1 = _progressBar.FindById<BitmapTextNode>("num1");
			_num2 = _progressBar.FindById<BitmapTextNode>("num2");
			_prizeTxtHolder = _progressBar.FindById<ContainerNode>("prizeTxtHolder");
			_selectionLine15Txt = _superStarWheelInfoTooltip.FindById<BitmapTextNode>("selectionLine15Txt");
			_selectionLine14Txt = _superStarWheelInfoTooltip.FindById<BitmapTextNode>("selectionLine14Txt");
			_selectionLine13Txt = _superStarWheelInfoTooltip.FindById<BitmapTextNode>("selectionLine13Txt");
			_selectionLine12Txt = _superStarActivatedTooltip.FindById<BitmapTextNode>("selectionLine12Txt");
			_selectionLine11Txt = _superStarActivatedTooltip.FindById<BitmapTextNode>("selectionLine11Txt");
			_superStarsNumLost1 = _exchangeMoreCardsAndStarsTooltip.FindById<BitmapTextNode>("superStarsNumLost1");
			_starsNumLost1 = _exchangeMoreCardsAndStarsTooltip.FindById<BitmapTextNode>("starsNumLost1");
			_selectionLine7Txt = _exchangeMoreCardsAndStarsTooltip.FindById<BitmapTextNode>("selectionLine7Txt");
			_selectionLine8Txt = _exchangeMoreCardsAndStarsTooltip.FindById<BitmapTextNode>("selectionLine8Txt");
			_selectionLine9Txt = _exchangeMoreCardsAndStarsTooltip.FindById<BitmapTextNode>("selectionLine9Txt");
			_selectionLine10Txt = _exchangeMoreCardsAndStarsTooltip.FindById<BitmapTextNode>("selectionLine10Txt");
			_starsNum1 = _exchangeMoreStarsTooltip.FindById<BitmapTextNode>("starsNum1");
			_starsNumLost = _exchangeMoreStarsTooltip.FindById<BitmapTextNode>("starsNumLost");
			_selectionLine3Txt = _exchangeMoreCardsTooltip.FindById<BitmapTextNode>("selectionLine3Txt");
			_selectionLine2Txt = _exchangeMoreCardsTooltip.FindById<BitmapTextNode>("selectionLine2Txt");
			_selectionLine1Txt = _exchangeMoreCardsTooltip.FindById<BitmapTextNode>("selectionLine1Txt");
			_selectionLine5Txt = _chooseForMeTooltip.FindById<BitmapTextNode>("selectionLine5Txt");
			_selectionLine4Txt = _chooseForMeTooltip.FindById<BitmapTextNode>("selectionLine4Txt");
			// The three wheel tooltips share the child id "cardsVariation", told apart by the
			// tooltip node searched.
			_winUpTo1stWheelTooltipcardsVariation = _winUpTo1stWheelTooltip.FindById<ControlNode>("cardsVariation");
			_winUpTo2ndWheelTooltipcardsVariation = _winUpTo2ndWheelTooltip.FindById<ControlNode>("cardsVariation");
			_winUpTo3rdWheelTooltipcardsVariation = _winUpTo3rdWheelTooltip.FindById<ControlNode>("cardsVariation");
			_chooseForMeTxt = _buttonTxt.FindById<MultilineBitmapTextNode>("chooseForMeTxt");
			_deselectChosenTxt = _buttonTxt.FindById<MultilineBitmapTextNode>("deselectChosenTxt");
			_wheel0 = _btnWheel0.FindById<ControlNode>("wheel0");
			_wheel1 = _btnWheel1.FindById<ControlNode>("wheel1");
			_wheel2 = _btnWheel2.FindById<ControlNode>("wheel2");
			_selectionLine19Txt = _winUpTo3rdWheelTooltipcardsVariation.FindById<BitmapTextNode>("selectionLine19Txt");
			_selectionLine20Txt = _winUpTo3rdWheelTooltipcardsVariation.FindById<BitmapTextNode>("selectionLine20Txt");
			// The ten counter containers each hold a child with id "cards"; these become the
			// _superStarControlNodes entries.
			_cardsCount10cards = _cardsCount10.FindById<ControlNode>("cards");
			_cardsCount9cards = _cardsCount9.FindById<ControlNode>("cards");
			_cardsCount8cards = _cardsCount8.FindById<ControlNode>("cards");
			_cardsCount7cards = _cardsCount7.FindById<ControlNode>("cards");
			_cardsCount6cards = _cardsCount6.FindById<ControlNode>("cards");
			_cardsCount5cards = _cardsCount5.FindById<ControlNode>("cards");
			_cardsCount4cards = _cardsCount4.FindById<ControlNode>("cards");
			_cardsCount3cards = _cardsCount3.FindById<ControlNode>("cards");
			_cardsCount2cards = _cardsCount2.FindById<ControlNode>("cards");
			_cardsCount1cards = _cardsCount1.FindById<ControlNode>("cards");
			_winUpTo1stWheelTooltipcardsVariationselectionLine18Txt = _winUpTo1stWheelTooltipcardsVariation.FindById<BitmapTextNode>("selectionLine18Txt");
			_winUpTo2ndWheelTooltipcardsVariationselectionLine18Txt = _winUpTo2ndWheelTooltipcardsVariation.FindById<BitmapTextNode>("selectionLine18Txt");
			_winUpTo3rdWheelTooltipcardsVariationselectionLine18Txt = _winUpTo3rdWheelTooltipcardsVariation.FindById<BitmapTextNode>("selectionLine18Txt");
			_winUpTo1stWheelTooltipcardsVariationcoinsNum = _winUpTo1stWheelTooltipcardsVariation.FindById<MultilineBitmapTextNode>("coinsNum");
			_winUpTo2ndWheelTooltipcardsVariationcoinsNum = _winUpTo2ndWheelTooltipcardsVariation.FindById<MultilineBitmapTextNode>("coinsNum");
			_winUpTo3rdWheelTooltipcardsVariationcoinsNum = _winUpTo3rdWheelTooltipcardsVariation.FindById<MultilineBitmapTextNode>("coinsNum");
			_winUpTo1stWheelTooltipcardsVariationselectionLine16Txt = _winUpTo1stWheelTooltipcardsVariation.FindById<BitmapTextNode>("selectionLine16Txt");
			_winUpTo2ndWheelTooltipcardsVariationselectionLine16Txt = _winUpTo2ndWheelTooltipcardsVariation.FindById<BitmapTextNode>("selectionLine16Txt");
			_winUpTo3rdWheelTooltipcardsVariationselectionLine16Txt = _winUpTo3rdWheelTooltipcardsVariation.FindById<BitmapTextNode>("selectionLine16Txt");
			_winUpTo1stWheelTooltipcardsVariationselectionLine17Txt = _winUpTo1stWheelTooltipcardsVariation.FindById<MultilineBitmapTextNode>("selectionLine17Txt");
			_winUpTo2ndWheelTooltipcardsVariationselectionLine17Txt = _winUpTo2ndWheelTooltipcardsVariation.FindById<MultilineBitmapTextNode>("selectionLine17Txt");
			_winUpTo3rdWheelTooltipcardsVariationselectionLine17Txt = _winUpTo3rdWheelTooltipcardsVariation.FindById<MultilineBitmapTextNode>("selectionLine17Txt");
			_winUpTo1stWheelTooltipcardsVariationselectionLine21Txt = _winUpTo1stWheelTooltipcardsVariation.FindById<BitmapTextNode>("selectionLine21Txt");
			_winUpTo2ndWheelTooltipcardsVariationselectionLine21Txt = _winUpTo2ndWheelTooltipcardsVariation.FindById<BitmapTextNode>("selectionLine21Txt");
			// The base call comes after all lookups, so it runs with every node field already set.
			base.InitializeComponents();
		}
        #endregion

        #region Segmenting

        /// <summary>
        /// Packs the prize container, the paired win/default actions for each wheel, the progress
        /// bar, its three number texts and the three wheel buttons into one holder;
        /// ShowChooseForMePanel then makes it current.
        /// </summary>
        public void InitializeSegmentedMapping()
        {
            _bottomPanelElementsMapping = new BottomPanelElementsHolder(
                _prizeTxtHolder,
                Wheel0_Win,
                Wheel0_Default,
                Wheel1_Win,
                Wheel1_Default,
                Wheel2_WinAnim,
                Wheel2_Default,
                _progressBar,
                _num0,
                _num1,
                _num2,
                _btnWheel0,
                _btnWheel1,
                _btnWheel2
            );
        }

        #endregion

        #region Tooltip

        /// <summary>
        /// Activates the tooltip for the given type and registers its anchor node with the touch
        /// hook; a type with no entry does nothing. Wheel and forced-star types read viewData, so
        /// those need a non-null argument.
        /// </summary>
        public void ShowTooltip(TooltipType type, TooltipViewData viewData = null)
        {
            // TryGetValue leaves state null when the key is missing, which the next check turns
            // into an early return.
            _tooltipStates.TryGetValue(type, out var state);

			if (state is null)
				return;

            // The bitwise test treats the type as flags: any bit shared with AllForced makes the
            // tooltip Forced, for example a type that is one of the forced kinds.
            var exclusivity = (type & TooltipType.AllForced) != 0
                ? ExclusivityState.Forced
                : ExclusivityState.Normal;

            state.ActiveState(viewData);
            // The anchor node is handed to the touch hook after the tooltip is activated, so later
            // touches can be matched against it.
            _touchHook.Add(exclusivity, state.Node);
        }

        /// <summary>
        /// Needs the bottom-panel holder, since the tooltip view is added under the holder's
        /// prize-text container; ShowAmoutTooltip uses it afterwards.
        /// </summary>
        public void CreateSelectedAmountTooltipView()
        {
            _selectedAmoutTooltipView = _uiFactory.CreateAndInitialize<SelectedAmountTooltipView>();
            _bottomPanelElementsHolder.PrizeTxtHolder.AddChild(_selectedAmoutTooltipView);
        }

        /// <summary>
        /// Posts the inactive state of every registered tooltip; it does not take their nodes back
        /// out of the touch hook.
        /// </summary>
        public void HideAllTooltips()
        {
            foreach (var pair in _tooltipStates)
            {
                pair.Value.InactiveState();
            }
        }

        /// <summary>
        /// Formats the coin amount with ToShortenedString and a parameter of 4 for the first wheel
        /// tooltip; the second and third methods do the same for their tooltips.
        /// </summary>
        public void InitFirstWheelTooltip(double coins)
        {
            _winUpTo1stWheelTooltipcardsVariationcoinsNum.TextRenderer.Text = coins.ToShortenedString(4);
        }

        public void InitSecondWheelTooltip(double coins)
        {
            _winUpTo2ndWheelTooltipcardsVariationcoinsNum.TextRenderer.Text = coins.ToShortenedString(4);
        }

        public void InitThirdWheelTooltip(double coins)
        {
            _winUpTo3rdWheelTooltipcardsVariationcoinsNum.TextRenderer.Text = coins.ToShortenedString(4);
        }

        /// <summary>
        /// The alert is the attention icon on the continue button; HideAlert returns it to its
        /// default state.
        /// </summary>
        public void ShowAlert()
            => AttentionIcon_ShowAttentionIcon();

        public void HideAlert()
            => AttentionIcon_Default();

        /// <summary>
        /// Hooked to the touch hook's Canceled event in InitTooltips and unhooked in
        /// DisposeTooltips.
        /// </summary>
        public void OnTouchHookCanceled()
        {
            OnTouch.Invoke();
        }

        /// <summary>
        /// Requires the bottom-panel holder for the wheel buttons and must run before ShowTooltip
        /// or HideAllTooltips, because it builds the tooltip table they read.
        /// </summary>
        public void InitTooltips()
        {
            _touchHook.Canceled += OnTouchHookCanceled;

            // Lambdas pass a fixed wheel index of 0 to 2 to OnWheelSelected; being anonymous,
            // these handlers are not removed during teardown.
            _bottomPanelElementsHolder.WheelButton0.Clicked += () => OnWheelClicked(0);
            _bottomPanelElementsHolder.WheelButton1.Clicked += () => OnWheelClicked(1);
            _bottomPanelElementsHolder.WheelButton2.Clicked += () => OnWheelClicked(2);
            // Adds a second handler to the continue button next to the one InitBottomPanel
            // attached.
            _continueBtn.Clicked += () => OnContinueClicked();
            _superStarBtn.Clicked += () => OnSuperstarClicked();
            // The tooltip button next to choose-for-me reports its click directly through
            // OnChoseForMeTouched.
            _btnChooseForMeTooltipbtnChooseForMeTooltip.Clicked += () => OnChoseForMeTouched.Invoke();

            InitTooltipsViewHolders();
        }

        /// <summary>
        /// Maps each tooltip type to its show action, hide action and the node it anchors to; the
        /// wheel tooltips anchor to their wheel buttons, the super-star ones to the super-star
        /// button, and the rest to the continue button.
        /// </summary>
        private void InitTooltipsViewHolders()
        {
            // Both super-star activators ignore viewData, as does SupersStarsForced, so those
            // types can be shown with the default null argument.
            _tooltipStates = new Dictionary<TooltipType, TooltipStatesHolder>()
            {
                {TooltipType.FirstWheel, new TooltipStatesHolder(FirstWheel, WinUpTo1stWheelTooltip_Default, _bottomPanelElementsHolder.WheelButton0)},
                {TooltipType.SecondWheel, new TooltipStatesHolder(SecondWheel, WinUpTo2ndWheelTooltip_Default, _bottomPanelElementsHolder.WheelButton1)},
                {TooltipType.ThirdWheel, new TooltipStatesHolder(ThirdWheel, WinUpTo3rdWheelTooltip_Default, _bottomPanelElementsHolder.WheelButton2)},
                {TooltipType.SuperStarDefault, new TooltipStatesHolder(v => SuperStarWheelInfoTooltip_Active(), SuperStarWheelInfoTooltip_Default, _superStarBtn)},
                {TooltipType.SuperStarActivated, new TooltipStatesHolder(v => SuperStarActivatedTooltip_Active(), SuperStarActivatedTooltip_Default, _superStarBtn)},
                {TooltipType.SuperStarForced, new TooltipStatesHolder(SupersStarsForced, ExchangeMoreCardsTooltip_Default, _continueBtn)},
                {TooltipType.StarsForced, new TooltipStatesHolder(StarsForced, ExchangeMoreStarsTooltip_Default, _continueBtn)},
                {TooltipType.BothForced, new TooltipStatesHolder(BothForced, ExchangeMoreCardsAndStarsTooltip_Default, _continueBtn)},
                {TooltipType.ChooseForMeTouched, new TooltipStatesHolder(v => ChooseForMeTooltip_Active(), ChooseForMeTooltip_Default, _continueBtn)}
            };
        }

        #region ViewActiveMethods

        /// <summary>
        /// Shows the first wheel tooltip and picks its cards variation: IsArchive true gives the
        /// without-cards layout, false the with-cards one.
        /// </summary>
        private void FirstWheel(TooltipViewData viewData)
        {
            WinUpTo1stWheelTooltip_Active();
            if (viewData.IsArchive)
                WinUpTo1stWheelTooltipcardsVariation_WithoutCardsChooseForMe();
            else
                WinUpTo1stWheelTooltipcardsVariation_WithCardsChooseForMe();
        }

        private void SecondWheel(TooltipViewData viewData)
        {
            WinUpTo2ndWheelTooltip_Active();
            if (viewData.IsArchive)
                WinUpTo2ndWheelTooltipcardsVariation_WithoutCardsChooseForMe();
            else
                WinUpTo2ndWheelTooltipcardsVariation_WithCardsChooseForMe();
        }

        private void ThirdWheel(TooltipViewData viewData)
        {
            WinUpTo3rdWheelTooltip_Active();
            if (viewData.IsArchive)
                WinUpTo3rdWheelTooltipcardsVariation_WithoutCardsChooseForMe();
            else
                WinUpTo3rdWheelTooltipcardsVariation_WithCardsChooseForMe();
        }

        /// <summary>
        /// Fills the needed and lost star counts before activating the tooltip, so its first frame
        /// already shows the numbers.
        /// </summary>
        private void StarsForced(TooltipViewData viewData)
        {
            _starsNum1.TextRenderer.Text = viewData.StarsNeededCount.ToString();
            _starsNumLost.TextRenderer.Text = viewData.StarsLostCount.ToString();
            ExchangeMoreStarsTooltip_Active();
        }

        /// <summary>
        /// The superstar-forced type opens the exchange-more-cards tooltip and reads nothing from
        /// viewData.
        /// </summary>
        private void SupersStarsForced(TooltipViewData viewData)
        {
            ExchangeMoreCardsTooltip_Active();
        }

        /// <summary>
        /// Writes the lost star and super-star counts through TextLineRenderer, then activates the
        /// combined exchange tooltip.
        /// </summary>
        private void BothForced(TooltipViewData viewData)
        {
            _starsNumLost1.TextLineRenderer.Text = viewData.StarsLostCount.ToString();
            _superStarsNumLost1.TextLineRenderer.Text = viewData.SuperStarsLostCount.ToString();
            ExchangeMoreCardsAndStarsTooltip_Active();
        }

        #endregion

        #region ClickCallbacks
        /// <summary>
        /// Receives 0, 1 or 2 from the wheel button lambdas in InitTooltips.
        /// </summary>
        private void OnWheelClicked(int wheelId)
        {
            OnWheelSelected.Invoke(wheelId);
        }

        private void OnSuperstarClicked()
        {
            OnSuperstarSelected.Invoke();
        }

        private void OnContinueClicked()
        {
            OnContinueSelected.Invoke();
        }
        #endregion

        /// <summary>
        /// Runs first in OnDeinitialize; detaches the cancel handler before the hook is disposed,
        /// so a cancel during disposal no longer reaches OnTouch.
        /// </summary>
        private void DisposeTooltips()
        {
            _touchHook.Canceled -= OnTouchHookCanceled;
            _touchHook.DisposeIfNotNull();
        }
        
        #endregion

        /// <summary>
        /// Pairs the win and default actions of one wheel so EnableWheel can switch between them by
        /// index.
        /// </summary>
        class WheelAnimations
        {
            public WheelAnimations(Action enable, Action disable)
            {
                Enable = enable;
                Disable = disable;
            }

            public Action Enable { get; }

            public Action Disable { get; }
        }
        
        /// <summary>
        /// Drives one counter node by building step event names from a count; MaxCount is the
        /// maximum chosen in SetMaxSuperStarsCount.
        /// </summary>
        class SuperStarCardsAnimator
        {
            private readonly ControlNode _controlNode;
            /// <summary>
            /// With count 5 these give "5Card" when increasing and "backTo5Card" when decreasing.
            /// </summary>
            private const string IncreaseEventFormat = "{0}Card";
            private const string DecreaseEventFormat = "backTo{0}Card";

            public SuperStarCardsAnimator(ControlNode node, int count)
            {
                _controlNode = node;
                MaxCount = count;
            }

            public int MaxCount { get; }

            /// <summary>
            /// Sends the step event for reaching newCount; it sends nothing outside 0 to MaxCount.
            /// </summary>
            public void Increase(int newCount)
            {
                // Same bounds as the caller checks, so the animator also holds when used directly.
                if (newCount < 0 || newCount > MaxCount)
                    return;

                _controlNode.StateMachine.SendEvent(String.Format(IncreaseEventFormat, newCount));
            }

            /// <summary>
            /// Sends the backward step event for newCount under the same bounds.
            /// </summary>
            public void Decrease(int newCount)
            {
                if (newCount < 0 || newCount > MaxCount)
                    return;

                _controlNode.StateMachine.SendEvent(String.Format(DecreaseEventFormat, newCount));
            }
        }

        /// <summary>
        /// Pools SelectedAmountView items inside one container: taken items are tracked as in use
        /// and go back to the idle stack by themselves once their animation reports it has played.
        /// </summary>
        class SelectedAnimationsPool : IDisposable
        {
            private readonly IUIFactory _uiFactory;
            private readonly ContainerNode _container;

            /// <summary>
            /// Tracks the items handed out; a HashSet keeps each item at most once.
            /// </summary>
            private readonly HashSet<SelectedAmountView> _itemsInUse = new HashSet<SelectedAmountView>();
            /// <summary>
            /// Idle items are reused last-in first-out.
            /// </summary>
            private readonly Stack<SelectedAmountView> _idleItems = new Stack<SelectedAmountView>();

            /// <summary>
            /// Creates preheat items at once and adds them to the container, so a preheat of 3
            /// leaves three idle items and none in use.
            /// </summary>
            public SelectedAnimationsPool(IUIFactory uiFactory, ContainerNode container, int preheat = 0)
            {
                _uiFactory = uiFactory;
                _container = container;

                for (int i = 0; i < preheat; i++)
                {
                    _idleItems.Push(Create());
                }
            }

            /// <summary>
            /// Each take subscribes the pool to the item's AnimationPlayed, and that handler is the
            /// one that returns the item.
            /// </summary>
            public SelectedAmountView Take()
            {
                // Falls back to creating a new item when none is idle, so the pool grows to match
                // the greatest number shown at once.
                var item = _idleItems.Any() ? _idleItems.Pop() : Create();
                _itemsInUse.Add(item);
                // Subscribed on every take and removed on every return, so a reused item never
                // holds more than one copy of the handler.
                item.AnimationPlayed += AnimationAnimationPlayed;
                return item;
            }

            /// <summary>
            /// Clears both collections only; items are not removed from the container, and any item
            /// still animating keeps its handler.
            /// </summary>
            public void Dispose()
            {
                _itemsInUse.Clear();
                _idleItems.Clear();
            }

            /// <summary>
            /// Unsubscribes first, so the item's next use starts clean, then moves it from in-use
            /// to idle.
            /// </summary>
            private void AnimationAnimationPlayed(SelectedAmountView item)
            {
                item.AnimationPlayed -= AnimationAnimationPlayed;
                _itemsInUse.Remove(item);
                _idleItems.Push(item);
            }

            /// <summary>
            /// New items are attached to the container at once, so pooled items always live under
            /// the prize-text holder.
            /// </summary>
            private SelectedAmountView Create()
            {
                var item = _uiFactory.CreateAndInitialize<SelectedAmountView>();
                _container.AddChild(item);
                return item;
            }
        }

        /// <summary>
        /// Holds one tooltip's show action, which takes the view data, its hide action, and the
        /// anchor node given to the touch hook.
        /// </summary>
        class TooltipStatesHolder
        {
            public Action<TooltipViewData> ActiveState { get; }
            public Action InactiveState { get; }
            public WidgetNode Node { get; }

            public TooltipStatesHolder(Action<TooltipViewData> active, Action inactive, WidgetNode node)
            {
                ActiveState = active;
                InactiveState = inactive;
                Node = node;
            }
        }
    }
}
