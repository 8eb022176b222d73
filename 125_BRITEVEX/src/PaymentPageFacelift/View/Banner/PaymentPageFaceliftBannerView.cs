/*
 * Drives the payment page banner carousel scene. Two placeholders hold the visible and the next
 * banner, and a transition widget's state machine switches between static and animated states. A
 * row of up to six indicator buttons marks the current page. InitializeComponents finds the nodes
 * by id, then the constructor builds the placeholder and indicator lists, and OnInitialize and
 * OnDeinitialize attach and detach the touch and click handlers. Swipes, taps and indicator clicks
 * are only reported through OnLeft, OnRight and OnClickIndicator; the caller decides which banners
 * to place and which transition to play.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Attributes;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V2;
using System.Collections.Generic;
using Monosyne.Events;
using Monosyne.Input;
using Monosyne.Ext;

namespace BRITEVEX.PaymentPageFacelift.View.Banner
{
    [SceneResource("PaymentPageFacelift/Main/scenePaymentPagesBanners.object", ScreenConstructor.V3, ContentSystem.Scenes.SceneVersion.V_1)]
    public class PaymentPageFaceliftBannerView : UIControlV3
    {
        public const double RotateAnimationTime = 0.6;
        /// <summary>
        /// These events start as empty delegates, so they can be raised without a null check.
        /// </summary>
        public event Action OnLeft = () => {};
        public event Action OnRight = () => {};
        public event Action<int> OnClickIndicator = (i) => {};
        /// <summary>
        /// Ordered indicator list. SetIndicatorsCount trims it, and positions in it are the page
        /// indices that SetCurrentIndicator and OnClickIndicator use.
        /// </summary>
        List<ButtonNode> _indicators;
        private readonly List<ContainerNode> _bannerPlaceholders;
        public WidgetNode _bannersTransition;
        public ControlNode _indicatorContainer;
        public ContainerNode _banner_0;
        public ContainerNode _banner_1;
        public ButtonNode _indicator_2;
        public ButtonNode _indicator_3;
        public ButtonNode _indicator_1;
        public ButtonNode _indicator_4;
        public ButtonNode _indicator_0;
        public ButtonNode _indicator_5;
        public ContainerNode _banner_0bannerPlaceholder;
        public ContainerNode _banner_1bannerPlaceholder;
        public PaymentPageFaceliftBannerView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // These lists read fields that InitializeComponents assigns, so those lookups must
            // have run before this body. Slot 0 holds the visible banner and slot 1 the next one.
            _bannerPlaceholders = new List<ContainerNode>() {_banner_0bannerPlaceholder, _banner_1bannerPlaceholder };
            _indicators = new List<ButtonNode> {_indicator_0,_indicator_1, _indicator_2, _indicator_3, _indicator_4, _indicator_5};
            _bannersTransition.AcceptTouch = true;
            // The transition widget takes touches across the control's whole bounding rectangle.
            _bannersTransition.TouchableArea = BoundingRect;
            // Indicators stay hidden until SetIndicatorsCount reports more than one banner.
            _indicatorContainer.Hidden = true;
        }
        
        public void SetIndicatorsCount(int loadedBannersCount)
        {
            // With zero or one banner no indicators are shown. A count above six gives a negative
            // difference, trims nothing and leaves all six visible.
            if (loadedBannersCount <= 1)
            {
                _indicatorContainer.Hidden = true;
            }
            else
            {
                _indicatorContainer.Hidden = false;
                // Example: a count of 3 gives a difference of 3, which trims indicators 5, 0 and
                // 4. Indicators 1, 2 and 3 remain and become indices 0 to 2.
                RemoveNotUsedIndicators(_indicators.Count - loadedBannersCount);
                for(int i = 0; i < _indicators.Count; i++)
                {
                    _indicators[i].Hidden = false;
                }
            }

            // For odd counts the container moves right by one indicator's touch width. This also
            // runs for a count of one, while the container is hidden, and the offset is added to
            // the current PositionX.
            if (loadedBannersCount % 2 == 1 )
            {
                _indicatorContainer.TransformModel.PositionX += _indicator_1.TouchableArea.Width;
            }
        }

        private void RemoveNotUsedIndicators(int diff)
        {
            // Removes from alternate ends, last first, so the remaining indicators are the middle
            // ones of the row. Each removed button is hidden and dropped from the list.
            for (int i = 1; i <= diff; i++)
            {
                if ( i % 2 == 1)
                {
                    var index = _indicators.Count - 1;
                    _indicators[index].Hidden = true;
                    _indicators.RemoveAt(index);
                }
                else
                {
                    _indicators[0].Hidden = true;
                    _indicators.RemoveAt(0);
                }
            }
        }
        
        public void SetCurrentIndicator(int index)
        {
            // index is a position in the trimmed list. Every other indicator gets showOff, and an
            // index outside the list leaves all of them off.
            for(int i = 0; i < _indicators.Count; i++)
            {
                _indicators[i].StateMachine.SendEvent(new ParamEvent<string>(i == index ? "showOn" : "showOff"));
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _bannersTransition.TouchEvent += OnTouch;
            // Every indicator is wired for clicks and reports its index in the trimmed list.
            _indicator_0.Clicked += OnClickFirstIndicator;
            _indicator_1.Clicked += OnClickSecondIndicator;
            _indicator_2.Clicked += OnClickThirdIndicator;
            _indicator_3.Clicked += OnClickFourthIndicator;
            _indicator_4.Clicked += OnClickFifthIndicator;
            _indicator_5.Clicked += OnClickSixthIndicator;
        }

        protected override void OnDeinitialize()
        {
            // Detaches the same handlers OnInitialize attached, before the base deinitialization
            // runs.
            _bannersTransition.TouchEvent -= OnTouch;
            _indicator_0.Clicked -= OnClickFirstIndicator;
            _indicator_1.Clicked -= OnClickSecondIndicator;
            _indicator_2.Clicked -= OnClickThirdIndicator;
            _indicator_3.Clicked -= OnClickFourthIndicator;
            _indicator_4.Clicked -= OnClickFifthIndicator;
            _indicator_5.Clicked -= OnClickSixthIndicator;
            base.OnDeinitialize();
        }

        public void SetVisibleBanner(AbstractNode visibleBanner)
        {
            // Old content is removed before adding, so each placeholder holds only the latest
            // banner node.
            _bannerPlaceholders[0].RemoveAllChildren();
            _bannerPlaceholders[0].AddChild(visibleBanner);
        }

        public void SetNextBanner(AbstractNode nextBanner)
        {
            _bannerPlaceholders[1].RemoveAllChildren();
            _bannerPlaceholders[1].AddChild(nextBanner);
        }

        /// <summary>
        /// Only pages 0 and 1 have static states; any other number posts nothing.
        /// </summary>
        public void SetPageStatic(int number)
        {
            if (number == 0)
            {
                BannersTransition_StaticBanner0();
            }
            else if (number == 1)
            {
                BannersTransition_StaticBanner1();
            }
        }
        
        /// <summary>
        /// Posts only the 0-to-1 transition; the 1-to-0 event is posted only through
        /// BannersTransition_TransitionFrom1to0.
        /// </summary>
        public void PlayTransition()
        {
            BannersTransition_TransitionFrom0to1();
        }
        
        #region Touches

        private void OnTouch(WidgetNode node, AbstractTouchEvent e)
        {
            // A right swipe raises OnRight and a left swipe raises OnLeft; other swipe directions
            // are not accepted by this branch.
            if (e is SwipeEvent se)
            {
                if (se.Direction == SwipeDirection.Right)
                {
                    OnRight();
                    e.Accept();
                }
                else if (se.Direction == SwipeDirection.Left)
                {
                    OnLeft();
                    e.Accept();
                }
            }

            // A plain touch event is handled like a right swipe. This check is separate from the
            // swipe check, not an else branch.
            if (e is TouchEvent)
            {
                OnRight();    
                e.Accept();
            }
        }

        private void OnClickFirstIndicator()
        {
            ReportIndicatorClick(_indicator_0);
        }
        
        private void OnClickSecondIndicator()
        {
            ReportIndicatorClick(_indicator_1);
        }

        private void OnClickThirdIndicator()
        {
            ReportIndicatorClick(_indicator_2);
        }

        private void OnClickFourthIndicator()
        {
            ReportIndicatorClick(_indicator_3);
        }

        private void OnClickFifthIndicator()
        {
            ReportIndicatorClick(_indicator_4);
        }

        private void OnClickSixthIndicator()
        {
            ReportIndicatorClick(_indicator_5);
        }

        private void ReportIndicatorClick(ButtonNode indicator)
        {
            // Indicators trimmed by SetIndicatorsCount are no longer in the list, so IndexOf gives
            // -1 and their clicks are ignored. For example, with indicators 1 to 3 left, a click
            // on _indicator_2 reports 1.
            var index = _indicators.IndexOf(indicator);
            if (index >= 0)
            {
                OnClickIndicator(index);
            }
        }
        
        #endregion

        /// <summary>
        /// Each of these methods posts one named event to the state machine of the transition
        /// widget or of one indicator button.
        /// </summary>
        public void BannersTransition_StaticBanner0()
        {
            _bannersTransition.PostStateMachineEvent("staticBanner_0");
        }

        public void BannersTransition_StaticBanner1()
        {
            _bannersTransition.PostStateMachineEvent("staticBanner_1");
        }

        public void BannersTransition_TransitionFrom0to1()
        {
            _bannersTransition.PostStateMachineEvent("transitionFrom0to1");
        }

        public void BannersTransition_TransitionFrom1to0()
        {
            _bannersTransition.PostStateMachineEvent("transitionFrom1to0");
        }

        public void Indicator_2_Up()
        {
            _indicator_2.PostStateMachineEvent("up");
        }

        public void Indicator_2_Hide()
        {
            _indicator_2.PostStateMachineEvent("hide");
        }

        public void Indicator_2_ShowOff()
        {
            _indicator_2.PostStateMachineEvent("showOff");
        }

        public void Indicator_2_ShowOn()
        {
            _indicator_2.PostStateMachineEvent("showOn");
        }

        public void Indicator_3_Up()
        {
            _indicator_3.PostStateMachineEvent("up");
        }

        public void Indicator_3_Hide()
        {
            _indicator_3.PostStateMachineEvent("hide");
        }

        public void Indicator_3_ShowOff()
        {
            _indicator_3.PostStateMachineEvent("showOff");
        }

        public void Indicator_3_ShowOn()
        {
            _indicator_3.PostStateMachineEvent("showOn");
        }

        public void Indicator_1_Up()
        {
            _indicator_1.PostStateMachineEvent("up");
        }

        public void Indicator_1_Hide()
        {
            _indicator_1.PostStateMachineEvent("hide");
        }

        public void Indicator_1_ShowOff()
        {
            _indicator_1.PostStateMachineEvent("showOff");
        }

        public void Indicator_1_ShowOn()
        {
            _indicator_1.PostStateMachineEvent("showOn");
        }

        public void Indicator_4_Up()
        {
            _indicator_4.PostStateMachineEvent("up");
        }

        public void Indicator_4_Hide()
        {
            _indicator_4.PostStateMachineEvent("hide");
        }

        public void Indicator_4_ShowOff()
        {
            _indicator_4.PostStateMachineEvent("showOff");
        }

        public void Indicator_4_ShowOn()
        {
            _indicator_4.PostStateMachineEvent("showOn");
        }

        public void Indicator_0_Up()
        {
            _indicator_0.PostStateMachineEvent("up");
        }

        public void Indicator_0_Hide()
        {
            _indicator_0.PostStateMachineEvent("hide");
        }

        public void Indicator_0_ShowOff()
        {
            _indicator_0.PostStateMachineEvent("showOff");
        }

        public void Indicator_0_ShowOn()
        {
            _indicator_0.PostStateMachineEvent("showOn");
        }

        public void Indicator_5_Up()
        {
            _indicator_5.PostStateMachineEvent("up");
        }

        public void Indicator_5_Hide()
        {
            _indicator_5.PostStateMachineEvent("hide");
        }

        public void Indicator_5_ShowOff()
        {
            _indicator_5.PostStateMachineEvent("showOff");
        }

        public void Indicator_5_ShowOn()
        {
            _indicator_5.PostStateMachineEvent("showOn");
        }

        protected override void InitializeComponents()
        {
            // Lookups are scoped to their parent nodes. Both banner containers hold a child with
            // the same bannerPlaceholder id, so each placeholder is searched for inside its own
            // banner.
            _bannersTransition = _sceneObject.FindById<WidgetNode>("bannersTransition");
            _indicatorContainer = _sceneObject.FindById<ControlNode>("IndicatorContainer");
            _banner_0 = _bannersTransition.FindById<ContainerNode>("banner_0");
            _banner_1 = _bannersTransition.FindById<ContainerNode>("banner_1");
            _indicator_2 = _indicatorContainer.FindById<ButtonNode>("Indicator_2");
            _indicator_3 = _indicatorContainer.FindById<ButtonNode>("Indicator_3");
            _indicator_1 = _indicatorContainer.FindById<ButtonNode>("Indicator_1");
            _indicator_4 = _indicatorContainer.FindById<ButtonNode>("Indicator_4");
            _indicator_0 = _indicatorContainer.FindById<ButtonNode>("Indicator_0");
            _indicator_5 = _indicatorContainer.FindById<ButtonNode>("Indicator_5");
            _banner_0bannerPlaceholder = _banner_0.FindById<ContainerNode>("bannerPlaceholder");
            _banner_1bannerPlaceholder = _banner_1.FindById<ContainerNode>("bannerPlaceholder");

            base.InitializeComponents();
        }
    }
}
