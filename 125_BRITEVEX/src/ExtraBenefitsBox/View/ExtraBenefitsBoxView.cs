/*
 * Collapsible extra benefits box. SetBenefitsAmount clamps the benefit count to four through six,
 * which picks the show and hide state names. SetKeyBenefitsState and GetKeyBenefitsContainers map
 * zero to three key benefits to indicator states and slot nodes. SetTableNode puts a scrolling
 * table, with its slider, into the big container. Clicking More raises MaximizeStartEvent and runs
 * the awaited show transition. Only after that transition is Close wired and MaximizeEndEvent
 * raised. Close or Hide runs the hide transition and then wires More again.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.ExtraBenefitsBox.View.Customizer;
using BRITEVEX.ExtraBenefitsBox.View.Elements;

namespace BRITEVEX.ExtraBenefitsBox.View
{
    [SceneResource("ExtraBenefitsBox/sceneBenefitsBox.object")]
    public partial class ExtraBenefitsBoxView : UIControlV3, IExtraBenefitsContainer
    {
        private readonly IHierarchicContentManager _contentManager;
        private readonly UIFactory _uiFactory;

        private const int MaxDefaultBenefitsAmount = 6;
        private const int MinDefaultBenefitsAmount = 4;

        /// <summary>
        /// This stays 0 until SetBenefitsAmount is called. 0 is not a key in ShowStates or
        /// HideStates, so SetBenefitsAmount must come before More is clicked or Hide is called.
        /// </summary>
        private int _benefitsAmount;

        public ContainerNode RootNode => this;

        /// <summary>
        /// Touches are ignored over the parent of the animated container. The cast requires that
        /// parent to be a ContainerNode.
        /// </summary>
        public ContainerNode[] IgnoredOnTouchObjects => new[] { (ContainerNode)_indicationContainerBigAnim.Parent };

        public ContainerNode BenefitsContainer => _indicationContainerBig;

        /// <summary>
        /// The keys are exactly 4, 5 and 6, the range SetBenefitsAmount clamps to, so every value
        /// it can store has an entry here and in HideStates.
        /// </summary>
        private static readonly Dictionary<int, string> ShowStates = new Dictionary<int, string>
        {
            {
                MinDefaultBenefitsAmount,
                "ShowFourItems"
            },
            {
                MinDefaultBenefitsAmount + 1,
                "ShowFiveItems"
            },
            {
                MinDefaultBenefitsAmount + 2,
                "ShowSixItems"
            }
        };

        private static readonly Dictionary<int, string> HideStates = new Dictionary<int, string>
        {
            {
                MinDefaultBenefitsAmount,
                "HideFourItems"
            },
            {
                MinDefaultBenefitsAmount + 1,
                "HideFiveItems"
            },
            {
                MinDefaultBenefitsAmount + 2,
                "HideSixItems"
            }
        };

        public event Action MaximizeStartEvent = () => {};

        public event Action MaximizeEndEvent = () => {};

        public event Action MinimizeStartEvent = () => {};

        public event Action DisposeEvent = () => {};

        public ExtraBenefitsBoxView(ContainerNode rootNode, IHierarchicContentManager contentManager, UIFactory uiFactory) : base(rootNode, contentManager)
        {
            _contentManager = contentManager;
            _uiFactory = uiFactory;
            _btnMore.Clicked += BtnMoreOnClicked;
        }

        public void ShowAnimation()
        {
            BenefitsBox_ShowAnimation();
        }

        public void SetBenefitsAmount(int benefitsAmount)
        {
            // Examples: 2 becomes 4, 9 becomes 6, and 5 stays 5.
            if (benefitsAmount < MinDefaultBenefitsAmount)
            {
                _benefitsAmount = MinDefaultBenefitsAmount;
            }
            else if (benefitsAmount > MaxDefaultBenefitsAmount)
            {
                _benefitsAmount = MaxDefaultBenefitsAmount;
            }
            else
            {
                _benefitsAmount = benefitsAmount;
            }
        }

        public void SetKeyBenefitsState(int keyBenefitsAmount)
        {
            switch (keyBenefitsAmount)
            {
                case 1:
                    IndicationContainerSmall_OneBenefit();
                    break;

                case 2:
                    IndicationContainerSmall_TwoBenefits();
                    break;

                case 3:
                    IndicationContainerSmall_ThreeBenefits();
                    break;

                case 0:
                    // do nothing on purpose. Key benefit container has full visibility without showing visibility states
                    break;

                default:
                    // Any other count, including a negative one, throws.
                    throw new NotImplementedException($"ExtraBenefitBox: SetKeyBenefitsState - incorrect amount of containers, {keyBenefitsAmount}");
            }
        }

        public void SetAdditionalBenefitsAmount(int additionalBenefitsAmount)
        {
            _moreBtnTxt.ChangeText(additionalBenefitsAmount);
        }

        /// <summary>
        /// async void: callers cannot await this. MaximizeEndEvent fires only after the state
        /// machine has finished the show transition.
        /// </summary>
        private async void BtnMoreOnClicked()
        {
            MaximizeStartEvent();

            // Removing the More handler before the await stops a second click from starting
            // another show during the transition. Close is wired only after it finishes, so Close
            // cannot start a hide mid-show.
            _btnMore.Clicked -= BtnMoreOnClicked;
            var showState = ShowStates[_benefitsAmount];

            await _sceneObject.PostStateMachineEventAsync(showState);

            _btnClose.Clicked += BtnCloseOnClicked;

            MaximizeEndEvent();
        }

        public void Hide()
        {
            // Unlike the close button, Hide does not raise MinimizeStartEvent.
            MinimizeExtraBenefits();
        }

        private void BtnCloseOnClicked()
        {
            MinimizeStartEvent();

            MinimizeExtraBenefits();
        }

        private async void MinimizeExtraBenefits()
        {
            _btnClose.Clicked -= BtnCloseOnClicked;

            var hideState = HideStates[_benefitsAmount];

            await _sceneObject.PostStateMachineEventAsync(hideState);

            // Removing before adding keeps exactly one subscription, for example when Hide runs
            // while More is still subscribed because the box was never maximized.
            _btnMore.Clicked -= BtnMoreOnClicked;
            _btnMore.Clicked += BtnMoreOnClicked;
        }

        public void ChangeMoreButtonVisibility(bool visibility)
        {
            _btnMore.Hidden = !visibility;
        }

        public ContainerNode[] GetKeyBenefitsContainers(int keyBenefitsAmount)
        {
            // One key benefit uses Box0 alone, while two and three start at Box1. Box0 is
            // therefore used only for a single key benefit.
            switch (keyBenefitsAmount)
            {
                case 0:
                    return new ContainerNode[]
                    {
                    };

                case 1:
                    return new ContainerNode[]
                    {
                        _box0
                    };

                case 2:
                    return new ContainerNode[]
                    {
                        _box1,
                        _box2
                    };

                case 3:
                    return new ContainerNode[]
                    {
                        _box1,
                        _box2,
                        _box3
                    };

                default:
                    throw new NotImplementedException($"ExtraBenefitBox: GetKeyBenefitsContainers - incorrect amount of requested containers, {keyBenefitsAmount}");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a handler that is not subscribed does nothing in C#, so this works
                // whether or not the box is maximized. DisposeEvent fires before base disposal.
                _btnMore.Clicked -= BtnMoreOnClicked;
                _btnClose.Clicked -= BtnCloseOnClicked;
                DisposeEvent();
            }

            base.Dispose(disposing);
        }

        public void SetTableNode(TableNode tableNode)
        {
            _indicationContainerBig.AddChild(tableNode);

            Monosyne.Size size;
            // The scroll bar is sized to the bounding rectangle of its container.
            _scrollBarContainer.BoundingRect.ToSize(out size);

            // Each call adds another table and another slider; nothing added earlier is removed.
            var scrollBg = MvcUtils.CreateSliderForScroll<ExtraBenefitsBoxScrollBarBg, ExtraBenefitsBoxScrollBarSlider>(_uiFactory, tableNode, size, _contentManager);
            scrollBg.Initialize();
            _scrollBarContainer.AddChild(scrollBg);
        }
    }
}
