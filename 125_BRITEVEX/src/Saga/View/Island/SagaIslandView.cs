/*
 * Drives the saga island popup scene: it binds the scene's nodes, builds a scroll area around the
 * island background, and turns button presses into events for a presenter. InitScrollArea must run
 * before SetPositionsForAutoScroll or SetNavigationVisibility, because both read _scrollArea. The
 * first InitScrollArea call moves the background and its siblings into the scroll area. It also
 * hooks scroll-finished and position callbacks that drive AutoScrollFinished and keep the tutorial
 * layer aligned. The two private flags make AutoScrollFinished fire at most once, either when a
 * scroll ends or, if no scroll was needed, when the view opens. ClearView resets the background,
 * star and streak-reward parts so the popup can be filled again.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.Screen;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.Customization;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.View.Fog;
using BRITEVEX.Saga.View.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Saga.View.Island
{
    [SceneResource("Saga/Island/sceneSagaIsland@.object")]
    public class SagaIslandView : SagaPopupBase, ISagaIslandView, ISagaFogContentProvider
    {
        #region Fields
        #region Private constants
        /// <summary>
        /// Composite format for the progress label, so 3 points out of 10 renders as "3/10".
        /// </summary>
        private const string ProgressFormat = "{0}/{1}";
        #endregion

        #region Private serialized fields
        /// <summary>
        /// Parent of _bgContainer captured in the constructor; PutToScrollArea later adds the
        /// scroll area here, in place of the moved content.
        /// </summary>
        [NotNull]
        private readonly ContainerNode _originalBackgroundParent;
        /// <summary>
        /// Stays null until the first InitScrollArea call; ClearScroll uses this to tell whether
        /// the scroll was ever built.
        /// </summary>
        [CanBeNull]
        private ScrollAreaNode _scrollArea;
        /// <summary>
        /// Set when SetPositionsForAutoScroll finds no scroll is needed, so OnViewOpened raises
        /// AutoScrollFinished instead of waiting for a scroll callback.
        /// </summary>
        private bool _isAutoScrollSkipped;
        /// <summary>
        /// Guard that keeps AutoScrollFinished from firing more than once. Scroll-finished
        /// callbacks from either behaviour, or from the view opening, all route through
        /// TriggerAutoScrollFinished.
        /// </summary>
        private bool _isAutoScrollFinished;
        #endregion

        #region Public serialized fields
        /// <summary>
        /// Public node references are filled by the FindById lookups in InitializeComponents, using
        /// the scene ids shown there.
        /// </summary>
        public WidgetNode _bgContainer;
        public ControlNode _stepContainer;
        public ControlNode _fogPlaceholder;
        public ControlNode _stepContainerTooltip;
        public ControlNode _arrowL;
        public ControlNode _arrowR;
        public ControlNode _bigStarDynamic;
        public ControlNode _bigStarStatic;
        public ButtonNode _rewardIconContainer;
        public ControlNode _holderEventIsland;
        public ButtonNode _btnWorld;
        public ControlNode _tutorialPlace;
        public ControlNode _starTutorial;
        public ControlNode _containerJackpotPanel;
        public ControlNode _cloudsContainer;
        public ButtonNode _btnClose;
        public ButtonNode _infoBtn;
        public ControlNode _soundBg;
        public ButtonNode _arrowLeft;
        public ButtonNode _arrowRight;
        public ContainerNode _bigStarHolder;
        public ContainerNode _rewardIcon;
        public ProgressBarNode _progress;
        public ContainerNode _dynamicStarSkuIcon;
        public SpriteNode _staticStarSkuIcon;
        public BitmapTextNode _txtProgressBar;
        public ControlNode _tooltip;
        public ControlNode _completedIcon;
        public ControlNode _tutorialContainer;
        public BitmapTextNode _bigStarDynamictxtCounter;
        public BitmapTextNode _bigStarStatictxtCounter;
        public ControlNode _viewTooltip;
        public BitmapTextNode _txtTooltipNextPrize;
        public MultilineBitmapTextNode _txtTooltipPress;
        #endregion
        #endregion

        #region Properties
        public ContainerNode StepsHolder => _stepContainer;

        public ContainerNode TooltipContainer => _stepContainerTooltip;

        public ContainerNode TutorialHolder => _tutorialContainer;

        public ContainerNode UITutorialHolder => _starTutorial;

        /// <summary>
        /// Derived from the bounding rect that the constructor sets to the landscape coordinate
        /// system; it also sizes the scroll area in InitScrollArea.
        /// </summary>
        public Size BackgroundHolderSize => _bgContainer.BoundingRect.Size();

        public ContainerNode FogHolder => _fogPlaceholder;

        public ScrollAreaNode ScrollArea => _scrollArea;

        public ContainerNode JackpotContainer => _containerJackpotPanel;

        public ContainerNode EventIslandContainer => _holderEventIsland;

        public Vector2D StepsHolderPosition => _stepContainer.TransformModel.Position;
        #endregion

        #region Events
        /// <summary>
        /// Every event starts with an empty handler, so the view can invoke it without a null check
        /// even when nothing has subscribed.
        /// </summary>
        public event Action AutoScrollFinished = () => { };

        public event Action IslandOpened = () => { };

        public event Action InfoClicked = () => { };

        public event Action StreakRewardIconClicked = () => { };

        public event Action<SagaNavigationType> MoveToIsland = delegate { };

        public event Action<Vector2D> RightNavigationArrowClicked = delegate { };
        #endregion

        #region Init
        /// <summary>
        /// The body dereferences _bgContainer, _infoBtn and the arrow nodes, so the
        /// InitializeComponents lookups must already have filled them when it runs.
        /// </summary>
        public SagaIslandView(ContainerNode node, IHierarchicContentManager contentManager, ScreenSettings screenSettings) : base(node, contentManager)
        {
            // The background container is sized to the landscape coordinate system.
            // BackgroundHolderSize and the scroll area's bounds are both taken from this rect.
            _bgContainer.BoundingRect = screenSettings.LandscapeCoordinateSystem;
            _originalBackgroundParent = (ContainerNode)_bgContainer.Parent;
            Opened += OnOpened;
            _infoBtn.Clicked += OnOpenInfo;

            _arrowL.Hidden = true;
            _arrowR.Hidden = true;

            // The left and right arrow buttons raise MoveToIsland with the previous or next
            // island.
            _arrowLeft.Clicked += () => MoveToIsland(SagaNavigationType.PreviousIsland);
            _arrowRight.Clicked += () => MoveToIsland(SagaNavigationType.NextIsland);

            // The right button also reports a point on the right arrow node. That point is at its
            // X plus half its width and at its Y, so a node at X 900 and 60 wide reports (930, Y).
            _arrowRight.Clicked += () => RightNavigationArrowClicked(new Vector2D(_arrowR.TransformModel.PositionX + _arrowR.BoundingRect.Width / 2, _arrowR.TransformModel.PositionY));
        }

        private void OnOpened()
        {
            IslandOpened();
        }

        private void OnOpenInfo()
        {
            InfoClicked();
        }
        #endregion

        #region IIslandView
        /// <summary>
        /// Background images are added as children of _bgContainer. ClearScroll removes them again.
        /// </summary>
        public void SetBackground(AbstractNode backgroundImage)
        {
            _bgContainer.AddChild(backgroundImage);
        }

        /// <summary>
        /// Only the first call builds the scroll area; later calls just resize its content to the
        /// given rect. Resistance is set to 0 on the bounce behaviour. The viewport uses the
        /// background container's position and size, and touch input covers that same rect. Both
        /// the drag behaviour and the programmatic scroll-to behaviour report finish and position
        /// changes. As a result, the auto-scroll signal and the tutorial offset react to either
        /// kind of scroll.
        /// </summary>
        public void InitScrollArea(Rectangle rect)
        {
            if (_scrollArea == null)
            {
                _scrollArea = new ScrollAreaNode(Game, new Size(rect.Width, rect.Height), 0)
                {
                    ScrollBehaviour = new BounceableScrollBehavior(FramePulse) { Resistance = 0 },
                    BoundingRect = new Rectangle(_bgContainer.TransformModel.Position, BackgroundHolderSize)
                };
                _scrollArea.TouchableArea = _scrollArea.BoundingRect;
                _scrollArea.ScrollToBehaviour.ScrollFinished += OnScrollFinished;
                _scrollArea.ScrollBehaviour.ScrollFinished += OnScrollFinished;
                // Subscribed only once, here, so a view that never builds a scroll area never runs
                // the skipped-scroll check on open.
                Opened += OnViewOpened;
                _scrollArea.ScrollBehaviour.ChangePosition += UpdateTutorialPosition;
                _scrollArea.ScrollToBehaviour.ChangePosition += UpdateTutorialPosition;
                PutToScrollArea(_bgContainer);
            }
            else
            {
                _scrollArea.ContentSize = new Size(rect.Width, rect.Height);
            }
        }

        /// <summary>
        /// Requires InitScrollArea to have run. When the computed target is insignificant, no
        /// scroll is started and the skip flag is set, so AutoScrollFinished is raised when the
        /// view opens. Otherwise ScrollTo starts a horizontal scroll, and its ScrollFinished
        /// callback raises the event.
        /// </summary>
        public void SetPositionsForAutoScroll(float minimalX, float maximalX)
        {
            var positionToScrollLeft = GetPositionToScrollLeft(minimalX, maximalX);
            if (positionToScrollLeft.IsInsignificant())
            {
                _isAutoScrollSkipped = true;
                return;
            }
            _scrollArea.ScrollTo(new Vector2D(positionToScrollLeft, 0));
        }

        /// <summary>
        /// Unsubscribes itself first, so later Opened events no longer raise the skipped-scroll
        /// notice.
        /// </summary>
        private void OnViewOpened()
        {
            Opened -= OnViewOpened;
            if (_isAutoScrollSkipped)
            {
                TriggerAutoScrollFinished();
            }
        }

        /// <summary>
        /// Both star counters get the same value, so switching between the static and dynamic star
        /// shows the same number.
        /// </summary>
        public void SetPointsAmount(int amount)
        {
            _bigStarDynamictxtCounter.ChangeText(amount);
            _bigStarStatictxtCounter.ChangeText(amount);
        }

        /// <summary>
        /// Hides both big stars and shows the reward icon, which then raises
        /// StreakRewardIconClicked on touch release. ClearStarStreakReward unhooks this handler.
        /// </summary>
        public void SwitchToOnlyIslandsPointsIndication()
        {
            _bigStarStatic.Hidden = true;
            _bigStarDynamic.Hidden = true;
            _rewardIconContainer.Hidden = false;
            _rewardIconContainer.TouchEvent += OnRewardIconTouch;
        }

        private void OnRewardIconTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
        {
            // Only the release part of a touch counts as a click; other touch events on the icon
            // are ignored.
            if (e is Monosyne.Events.UpEvent)
                StreakRewardIconClicked();
        }

        /// <summary>
        /// Writes the label text, e.g. 4 and 12 give "4/12", and updates the progress bar, passing
        /// 0 as the first value.
        /// </summary>
        public void SetOnlyIslandsPointsProgress(int pointsAmount, long totalPoints)
        {
            _txtProgressBar.TextRenderer.Text = string.Format(ProgressFormat, pointsAmount, totalPoints);
            _progress.Numeric.SetValues(0, pointsAmount, totalPoints);
        }

        public void AddSagaPointsReward(SagaPointsRewardItemView rewardView)
        {
            // Existing children are disposed before the new view is added, so the icon holds only
            // the latest reward view.
            _rewardIcon.RemoveAllChildren(Monosyne.Components.ComponentRemoveMode.Dispose);
            _rewardIcon.AddChild(rewardView);
        }

        /// <remarks>
        /// It is assumed that ShowStreakCompleteVMark is invoked only once
        /// </remarks>
        public void ShowStreakCompleteVMark()
        {
            CompletedIcon_ShowV();
        }

        /// <summary>
        /// Loads a custom image from the stream into the holder inside the dynamic star, then shows
        /// the dynamic star in place of the static one. ClearBigStar restores the static star.
        /// </summary>
        public void CustomizePointsIndication(Stream stream)
        {
            stream.AddCustomImage(_bigStarHolder);
            _bigStarStatic.Hidden = true;
            _bigStarDynamic.Hidden = false;
        }

        /// <summary>
        /// Same pattern for the streak icon: the custom image goes into the dynamic icon container,
        /// which replaces the static sprite.
        /// </summary>
        public void CustomizeStreakPointsIndication(Stream stream)
        {
            stream.AddCustomImage(_dynamicStarSkuIcon);
            _dynamicStarSkuIcon.Hidden = false;
            _staticStarSkuIcon.Hidden = true;
        }

        public void ClosePopup(SagaPopupResult popupResult)
        {
            DoClose(popupResult);
        }

        /// <summary>
        /// Exactly one of the close and world buttons is shown, and the visible one is passed to
        /// HandleCloseButton.
        /// </summary>
        public void SetCloseButtonVisible(bool isCloseButtonVisible)
        {
            if (isCloseButtonVisible)
            {
                _btnWorld.Hidden = true;
                _btnClose.Hidden = false;
                HandleCloseButton(_btnClose);
            }
            else
            {
                _btnClose.Hidden = true;
                _btnWorld.Hidden = false;
                HandleCloseButton(_btnWorld);
            }
        }

        public void SetWorldButtonForIslandsFlow()
        {
            _btnWorld.Hidden = false;
            // Adds a handler that asks the presenter to move to the last available island.
            _btnWorld.Clicked += () => MoveToIsland(SagaNavigationType.LastAvailableIsland);
        }

        public void SetLeftNavigationButtonActive()
        {
            ArrowL_Show();
        }

        /// <summary>
        /// Requires InitScrollArea to have run. The left arrow sits half its width inside the
        /// scroll area's left edge. The right arrow is placed at content width plus the area's X
        /// minus its own width. With X 0, content width 3000 and arrows 80 wide, the left arrow
        /// lands at 40 and the right at 2920.
        /// </summary>
        public void SetNavigationVisibility(bool leftArrowVisible, bool rightArrowVisible)
        {
            _arrowL.Hidden = !leftArrowVisible;
            _arrowR.Hidden = !rightArrowVisible;

            _arrowL.TransformModel.PositionX = _scrollArea.BoundingRect.X + _arrowL.BoundingRect.Width / 2;
            _arrowR.TransformModel.PositionX = _scrollArea.ContentSize.Width + _scrollArea.BoundingRect.X - _arrowR.BoundingRect.Width;
        }

        /// <summary>
        /// Shows the right arrow node and puts its button in the "up" state;
        /// SetRightNavigationButtonDisabled uses the "dis" state instead.
        /// </summary>
        public void SetRightNavigationButtonActive()
        {
            ArrowR_Show();
            ArrowRight_Up();
        }

        public void SetRightNavigationButtonDisabled()
        {
            ArrowR_Show();
            ArrowRight_Dis();
        }

        /// <summary>
        /// Awaitable versions of the clouds transitions; the synchronous CloudsContainer_Open and
        /// CloudsContainer_Close methods below post the same events without waiting.
        /// </summary>
        public Task OpenCloudsAnimation()
        {
            return _cloudsContainer.PostStateMachineEventAsync("open");
        }

        public Task CloseCloudsAnimation()
        {
            return _cloudsContainer.PostStateMachineEventAsync("close");
        }

        /// <summary>
        /// Selects the tooltip's press variant before showing it, so it appears with the right
        /// content.
        /// </summary>
        public void ShowStreakPrizesTooltip()
        {
            ViewTooltip_PressTooltip();
            Tooltip_ShowTooltip();
        }

        public Task HideStreakTooltip()
        {
            // The hide event is posted only while the tooltip is in its shown state; otherwise an
            // already-completed task is returned, so the result can always be awaited.
            if(_tooltip.IsInState("ShowTooltip"))
                return _tooltip.PostStateMachineEventAsync("HideTooltip");
            else 
                return Task.CompletedTask;
        }

        /// <summary>
        /// Same as ShowStreakPrizesTooltip, but selects the next-prize variant.
        /// </summary>
        public void ShowStreakNextRewardTooltip()
        {
            ViewTooltip_NextTooltip();
            Tooltip_ShowTooltip();
        }

        public void ShowInfoButton()
        {
            _infoBtn.Hidden = false;
        }

        public void HideInfoButton()
        {
            _infoBtn.Hidden = true;
        }
        #endregion

        #region Auto scroll HELPERS
        /// <summary>
        /// The event is raised before the flag is set, so the flag only blocks later calls.
        /// </summary>
        private void TriggerAutoScrollFinished()
        {
            if (_isAutoScrollFinished)
            {
                return;
            }
            AutoScrollFinished();
            _isAutoScrollFinished = true;
        }

        private void OnScrollFinished()
        {
            TriggerAutoScrollFinished();
        }

        /// <summary>
        /// Moves the tutorial layer by the negated scroll vector to keep it aligned with the
        /// scrolled content, e.g. (300, 0) places it at (-300, 0).
        /// </summary>
        private void UpdateTutorialPosition(Vector2D v2)
        {
            _tutorialPlace.TransformModel.Position = Vector2D.Multiply(v2, -1);
        }

        /// <summary>
        /// Copies the child list before RemoveAllChildren, because iterating parent.Children after
        /// removal would find nothing to move. Every sibling of the background, including the
        /// background itself, becomes scroll content. The scroll area then takes their place under
        /// the saved original parent.
        /// </summary>
        private void PutToScrollArea(AbstractNode backgroundHolder)
        {
            var parent = (ContainerNode)backgroundHolder.Parent;
            var children = new List<AbstractNode>(parent.Children);
            parent.RemoveAllChildren();
            foreach (var child in children)
            {
                _scrollArea.AddContent(child);
            }
            _originalBackgroundParent.AddChild(_scrollArea);
        }

        /// <summary>
        /// Returns the horizontal scroll target, clamped to 0 up to the scrollable width, which is
        /// content width minus viewport width and is at least 0. A range narrower than the viewport
        /// is centred; a wider one is left-aligned at minimalX; a zero-width range keeps minimalX.
        /// Example: content 3000 and viewport 1000 give a limit of 2000. A range of 400 to 1000
        /// gives 700 minus 500, which is 200. A range of 2500 to 3800 gives 2500, clamped to 2000.
        /// </summary>
        private float GetPositionToScrollLeft(float minimalX, float maximalX)
        {
            var contentWith = _scrollArea.ContentSize.Width - _scrollArea.BoundingRect.Width;
            if (contentWith < 0)
            {
                contentWith = 0;
            }
            var xForScroll = minimalX;
            var contentWidthForIslandsContainer = maximalX - minimalX;

            if (contentWidthForIslandsContainer < _scrollArea.BoundingRect.Width)
            {
                if (!contentWidthForIslandsContainer.IsInsignificant())
                {
                    xForScroll = (maximalX + minimalX) / 2 - _scrollArea.BoundingRect.Width / 2;
                }
            }
            return MathHelper.Clamp(xForScroll, 0, contentWith);
        }
        #endregion
        #region ClearView
        /// <summary>
        /// Resets the background, the big star and the streak reward. The scroll area object itself
        /// is kept, so a later InitScrollArea only resizes it.
        /// </summary>
        public void ClearView()
        {
            ClearScroll();
            ClearBigStar();
            ClearStarStreakReward();
        }

        private void ClearScroll()
        {
            // Skipped when no scroll area was built. Removes the background's children, which
            // include the images added by SetBackground.
            if (_scrollArea != null)
            {
                _bgContainer.RemoveAllChildren(Monosyne.Components.ComponentRemoveMode.WithChildren);
            }
        }

        private void ClearBigStar()
        {
            _bigStarStatic.Hidden = false;
            _bigStarDynamic.Hidden = true;

            _bigStarHolder.RemoveAllChildren(Monosyne.Components.ComponentRemoveMode.WithChildren);
        }

        private void ClearStarStreakReward()
        {
            // Undoes the touch subscription made by SwitchToOnlyIslandsPointsIndication and
            // returns the completed mark to its default state.
            _rewardIconContainer.TouchEvent -= OnRewardIconTouch;
            CompletedIcon_Default();
        }
        #endregion

        #region [Generated code]
        // NOTE: This code was autogenerated by Monosyne Framework V3 tools

        // ---Code for state machine "StateMachine_ArrowL" on GameObject "ArrowL"
        public void ArrowL_Default()
        {
            _arrowL.PostStateMachineEvent("default");
        }

        public void ArrowL_Show()
        {
            _arrowL.PostStateMachineEvent("show");
        }

        public void ArrowL_Idle()
        {
            _arrowL.PostStateMachineEvent("idle");
        }

        public void ArrowL_Hide()
        {
            _arrowL.PostStateMachineEvent("hide");
        }



        // ---Code for state machine "StateMachine_ArrowLeft" on GameObject "ArrowLeft"
        public void ArrowLeft_NoSoundHover()
        {
            _arrowLeft.PostStateMachineEvent("noSoundHover");
        }

        public void ArrowLeft_YesSoundHover()
        {
            _arrowLeft.PostStateMachineEvent("yesSoundHover");
        }

        public void ArrowLeft_Up()
        {
            _arrowLeft.PostStateMachineEvent("up");
        }

        public void ArrowLeft_Dis()
        {
            _arrowLeft.PostStateMachineEvent("dis");
        }



        // ---Code for state machine "StateMachine_ArrowR" on GameObject "ArrowR"
        public void ArrowR_Default()
        {
            _arrowR.PostStateMachineEvent("default");
        }

        public void ArrowR_Show()
        {
            _arrowR.PostStateMachineEvent("show");
        }

        public void ArrowR_Idle()
        {
            _arrowR.PostStateMachineEvent("idle");
        }

        public void ArrowR_Hide()
        {
            _arrowR.PostStateMachineEvent("hide");
        }



        // ---Code for state machine "StateMachine_ArrowRight" on GameObject "ArrowRight"
        public void ArrowRight_NoSoundHover()
        {
            _arrowRight.PostStateMachineEvent("noSoundHover");
        }

        public void ArrowRight_YesSoundHover()
        {
            _arrowRight.PostStateMachineEvent("yesSoundHover");
        }

        public void ArrowRight_Up()
        {
            _arrowRight.PostStateMachineEvent("up");
        }

        public void ArrowRight_Dis()
        {
            _arrowRight.PostStateMachineEvent("dis");
        }



        // ---Code for state machine "StateMachine_BigStarDynamic" on GameObject "bigStarDynamic"
        public void BigStarDynamic_AnimBigStarDynamic()
        {
            _bigStarDynamic.PostStateMachineEvent("animBigStarDynamic");
        }

        public void BigStarDynamic_IdleBigStarDynamic()
        {
            _bigStarDynamic.PostStateMachineEvent("idleBigStarDynamic");
        }



        // ---Code for state machine "StateMachine_BigStarStatic" on GameObject "bigStarStatic"
        public void BigStarStatic_AnimBigStar()
        {
            _bigStarStatic.PostStateMachineEvent("animBigStar");
        }

        public void BigStarStatic_IdleBigStar()
        {
            _bigStarStatic.PostStateMachineEvent("idleBigStar");
        }



        // ---Code for state machine "StateMachine_RewardIconContainer" on GameObject "rewardIconContainer"
        public void RewardIconContainer_Up()
        {
            _rewardIconContainer.PostStateMachineEvent("up");
        }



        // ---Code for state machine "StateMachine_Tooltip" on GameObject "tooltip"
        public void Tooltip_Default()
        {
            _tooltip.PostStateMachineEvent("default");
        }

        public void Tooltip_HideTooltip()
        {
            _tooltip.PostStateMachineEvent("HideTooltip");
        }

        public void Tooltip_ShowTooltip()
        {
            _tooltip.PostStateMachineEvent("ShowTooltip");
        }



        // ---Code for state machine "StateMachine_ViewTooltip" on GameObject "viewTooltip"
        public void ViewTooltip_NextTooltip()
        {
            _viewTooltip.PostStateMachineEvent("NextTooltip");
        }

        public void ViewTooltip_PressTooltip()
        {
            _viewTooltip.PostStateMachineEvent("PressTooltip");
        }



        // ---Code for state machine "StateMachine_CompletedIcon" on GameObject "completedIcon"
        public void CompletedIcon_Default()
        {
            _completedIcon.PostStateMachineEvent("default");
        }

        public void CompletedIcon_ShowV()
        {
            _completedIcon.PostStateMachineEvent("showV");
        }



        // ---Code for state machine "StateMachine_BtnWorld" on GameObject "btnWorld"
        public void BtnWorld_Up()
        {
            _btnWorld.PostStateMachineEvent("up");
        }



        // ---Code for state machine "StateMachine_CloudsContainer" on GameObject "cloudsContainer"
        public void CloudsContainer_Default()
        {
            _cloudsContainer.PostStateMachineEvent("default");
        }

        public void CloudsContainer_Close()
        {
            _cloudsContainer.PostStateMachineEvent("close");
        }

        public void CloudsContainer_Open()
        {
            _cloudsContainer.PostStateMachineEvent("open");
        }



        // ---Code for state machine "StateMachine_BtnClose" on GameObject "btnClose"
        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }

        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }



        // ---Code for state machine "StateMachine_InfoBtn" on GameObject "infoBtn"
        public void InfoBtn_NoSoundHover()
        {
            _infoBtn.PostStateMachineEvent("noSoundHover");
        }

        public void InfoBtn_YesSoundHover()
        {
            _infoBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void InfoBtn_Up()
        {
            _infoBtn.PostStateMachineEvent("up");
        }



        // ---Code for state machine "StateMachine_SoundBg" on GameObject "SoundBg"
        public void SoundBg_Off()
        {
            _soundBg.PostStateMachineEvent("off");
        }

        public void SoundBg_Play()
        {
            _soundBg.PostStateMachineEvent("play");
        }

        /// <summary>
        /// Top-level nodes are looked up in the scene object first. Nested nodes are then searched
        /// inside those parents, so each parent has to be assigned before its children. Both star
        /// counters share the id "txtCounter", so the lookups are scoped to each star's node to
        /// tell them apart. The base method runs after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bgContainer = _sceneObject.FindById<WidgetNode>("bgContainer");
            _stepContainer = _sceneObject.FindById<ControlNode>("stepContainer");
            _fogPlaceholder = _sceneObject.FindById<ControlNode>("FogPlaceholder");
            _stepContainerTooltip = _sceneObject.FindById<ControlNode>("stepContainerTooltip");
            _arrowL = _sceneObject.FindById<ControlNode>("ArrowL");
            _arrowR = _sceneObject.FindById<ControlNode>("ArrowR");
            _bigStarDynamic = _sceneObject.FindById<ControlNode>("bigStarDynamic");
            _bigStarStatic = _sceneObject.FindById<ControlNode>("bigStarStatic");
            _rewardIconContainer = _sceneObject.FindById<ButtonNode>("rewardIconContainer");
            _holderEventIsland = _sceneObject.FindById<ControlNode>("holderEventIsland");
            _btnWorld = _sceneObject.FindById<ButtonNode>("btnWorld");
            _tutorialPlace = _sceneObject.FindById<ControlNode>("tutorialPlace");
            _starTutorial = _sceneObject.FindById<ControlNode>("starTutorial");
            _containerJackpotPanel = _sceneObject.FindById<ControlNode>("containerJackpotPanel");
            _cloudsContainer = _sceneObject.FindById<ControlNode>("cloudsContainer");
            _btnClose = _sceneObject.FindById<ButtonNode>("btnClose");
            _infoBtn = _sceneObject.FindById<ButtonNode>("infoBtn");
            _soundBg = _sceneObject.FindById<ControlNode>("SoundBg");

            _arrowLeft = _arrowL.FindById<ButtonNode>("ArrowLeft");
            _arrowRight = _arrowR.FindById<ButtonNode>("ArrowRight");
            _bigStarHolder = _bigStarDynamic.FindById<ContainerNode>("bigStarHolder");
            _rewardIcon = _rewardIconContainer.FindById<ContainerNode>("rewardIcon");
            _progress = _rewardIconContainer.FindById<ProgressBarNode>("progress");
            _dynamicStarSkuIcon = _rewardIconContainer.FindById<ContainerNode>("dynamicStarSkuIcon");
            _staticStarSkuIcon = _rewardIconContainer.FindById<SpriteNode>("staticStarSkuIcon");
            _txtProgressBar = _rewardIconContainer.FindById<BitmapTextNode>("txtProgressBar");
            _tooltip = _rewardIconContainer.FindById<ControlNode>("tooltip");
            _completedIcon = _rewardIconContainer.FindById<ControlNode>("completedIcon");

            _tutorialContainer = _tutorialPlace.FindById<ControlNode>("tutorialContainer");

            _bigStarDynamictxtCounter = _bigStarDynamic.FindById<BitmapTextNode>("txtCounter");
            _bigStarStatictxtCounter = _bigStarStatic.FindById<BitmapTextNode>("txtCounter");

            _viewTooltip = _tooltip.FindById<ControlNode>("viewTooltip");
            _txtTooltipNextPrize = _viewTooltip.FindById<BitmapTextNode>("txtTooltipNextPrize");
            _txtTooltipPress = _viewTooltip.FindById<MultilineBitmapTextNode>("txtTooltipPress");
            base.InitializeComponents();
        }
        #endregion
    }
}
