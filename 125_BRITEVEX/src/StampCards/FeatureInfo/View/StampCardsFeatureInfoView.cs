/*
 * Implements the stamp cards feature info popup as the view behind four feature info interfaces.
 * Page content is an image URL shown by a web image node placed in the info placeholder. Arrows
 * raise next and previous events, and their disabled look is set by the toggle methods.
 * SetPageCount rebuilds the indicator dots through the dot factory, numbers them and centres them,
 * and SetPage lights one of them. A dispose token, cancelled first in Dispose, stops dot creation
 * that is still pending, and ClearDots detaches and disposes dots each time they are replaced or
 * the popup ends.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Controllers;
using SF.Common.Navigation;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.StampCards.FeatureInfo.Factory;

namespace BRITEVEX.StampCards.FeatureInfo.View
{
    [SceneResource("StampCardsIndication/Info/sceneStampInfo@.object")]
    public class StampCardsFeatureInfoView : PopupV3<bool>, IFeatureInfoView, IPaginatorView, IFeatureInfoContentView, IFeatureInfoProgressPaginatorView
    {
        private readonly StampCardFeatureInfoPageDotFactory _dotFactory;
        private readonly WebImageNode _imageObject;
        /// <summary>
        /// Cancelled in Dispose, so a SetPageCount still awaiting the factory gets no dots added to
        /// a disposed popup.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken;
        /// <summary>
        /// Never null: empty until SetPageCount finishes, and replaced whole by SetPageCount and
        /// ClearDots.
        /// </summary>
        private StampCardFeatureInfoPageDotView[] _pageDots;

        /// <summary>
        /// Events start with empty handlers so they can be raised without a null check. The arrows
        /// raise the first two and the dots raise the third.
        /// </summary>
        public event Action OnNextButtonInteraction = () => { };
        public event Action OnPrevButtonInteraction = () => { };
        public event Action<int> ChangePageClicked = a => { };

        public WidgetNode _infoPlaceholder;
        public ControlNode _dotsHolder;
        public ButtonNode _btnArrowLeft;
        public ButtonNode _btnArrowRight;
        public ButtonNode _closeBtn;

        /// <summary>
        /// Scene fields are assigned only in InitializeComponents, so that must run before this
        /// body. The body adds the web image node to the placeholder, wires the arrow clicks, hides
        /// both arrows until the toggles set them, and hands the close button to the base popup.
        /// </summary>
        public StampCardsFeatureInfoView(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader,
            StampCardFeatureInfoPageDotFactory dotFactory) : base(node, contentManager)
        {
            _dotFactory = dotFactory;
            _disposeToken = new CancellationTokenSource();
            _pageDots = Array<StampCardFeatureInfoPageDotView>.Empty;

            _imageObject = new WebImageNode(_sceneObject.Game, webImageLoader,true) {SuppressEarlyClean = true};
            _infoPlaceholder.AddChild(_imageObject);

            _btnArrowLeft.Clicked += HandleLeftClicked;
            _btnArrowRight.Clicked += HandleRightClicked;

            BtnArrowLeft_Hide();
            BtnArrowRight_Hide();
            HandleCloseButton(_closeBtn);
        }

        public void SetContent(string url)
        {
            _imageObject.Url = url;
        }

        /// <summary>
        /// The Disabled flag and the visual state change together: true posts "dis" and false posts
        /// "up".
        /// </summary>
        public void TogglePrevButton(bool disabled)
        {
            _btnArrowLeft.Disabled = disabled;
            if (disabled)
            {
                BtnArrowLeft_Dis();
            }
            else
            {
                BtnArrowLeft_Up();
            }
        }

        public void ToggleNextButton(bool disabled)
        {
            _btnArrowRight.Disabled = disabled;
            if (disabled)
            {
                BtnArrowRight_Dis();
            }
            else
            {
                BtnArrowRight_Up();
            }
        }

        /// <summary>
        /// Left empty, so a back button press runs no popup code here.
        /// </summary>
        protected override void OnBackButton()
        {
            //ignoring
        }

        /// <summary>
        /// Old dots are cleared first. The new ones are created with a token linked to the caller's
        /// token and the dispose token, so either one cancels. On cancellation the factory has
        /// already disposed its dots and returned an empty array. Each kept dot is parented to the
        /// holder, numbered by its index and subscribed, then all are laid out.
        /// </summary>
        public async Task SetPageCount(int count, CancellationToken token)
        {
            ClearDots();

            var linkedSource = CancellationTokenSource.CreateLinkedTokenSource(token, _disposeToken.Token);
            var linkedToken = linkedSource.Token;
            try
            {
                _pageDots = await _dotFactory.CreateDots(count, linkedToken);
            }
            finally
            {
                linkedSource.Dispose();
            }

            // Checks the linked token, so a cancel from either source skips wiring and layout.
            if(linkedToken.IsCancellationRequested) return;

            for (var i = 0; i < _pageDots.Length; i++)
            {
                var dot = _pageDots[i];
                _dotsHolder.AddChild(dot);
                dot.PageIndex = i;
                dot.Touched += HandleDotClicked;
            }

            PositionDots();
        }

        private void HandleDotClicked(int pageIndex)
        {
            ChangePageClicked.Invoke(pageIndex);
        }

        /// <summary>
        /// Places the dots side by side and centres the group in the holder, starting at the
        /// holder's centre minus half the total dot width. Example: holder X 0 and width 300, three
        /// dots 20 wide: the total is 60 and the start is 150 - 30 = 120, so the dots land at 120,
        /// 140 and 160.
        /// </summary>
        private void PositionDots()
        {
            var totalWidth = _pageDots.Sum(dot => dot.BoundingRect.Width);
            var x = _dotsHolder.BoundingRect.X + _dotsHolder.BoundingRect.Width/2 - totalWidth/2;

            foreach (var dot in _pageDots)
            {
                dot.TransformModel.PositionX = x;
                x += dot.BoundingRect.Width;
            }
        }

        /// <summary>
        /// Each dot is unsubscribed, unparented and disposed before the array is emptied, so no old
        /// dot can still raise ChangePageClicked.
        /// </summary>
        private void ClearDots()
        {
            foreach (var dot in _pageDots)
            {
                dot.Touched -= HandleDotClicked;
                _dotsHolder.RemoveChild(dot);
                dot.Dispose();
            }

            _pageDots = Array<StampCardFeatureInfoPageDotView>.Empty;
        }

        /// <summary>
        /// Switches every dot off, then on only the one at page. A page at or past the dot count,
        /// including any page before dots exist, leaves all dots off.
        /// </summary>
        public void SetPage(int page)
        {
            foreach (var dot in _pageDots)
            {
                dot.Off();
            }

            if (_pageDots.Length > page)
            {
                _pageDots[page].On();
            }
        }

        private void HandleRightClicked()
        {
            OnNextButtonInteraction();
        }

        private void HandleLeftClicked()
        {
            OnPrevButtonInteraction();
        }

        /// <summary>
        /// The dispose token is cancelled before anything else so a pending SetPageCount stops.
        /// Then the arrow handlers are removed and the dots cleared before the base popup is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _disposeToken.Cancel();
            _disposeToken.Dispose();

            _btnArrowLeft.Clicked -= HandleLeftClicked;
            _btnArrowRight.Clicked -= HandleRightClicked;
            ClearDots();
            base.Dispose(disposing);
        }

        #region GeneratedCode

        /// <summary>
        /// Each method in this region posts one named state machine event to one button.
        /// </summary>
        public void BtnArrowLeft_NoSoundHover()
        {
            _btnArrowLeft.PostStateMachineEvent("noSoundHover");
        }

        public void BtnArrowLeft_YesSoundHover()
        {
            _btnArrowLeft.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnArrowLeft_Up()
        {
            _btnArrowLeft.PostStateMachineEvent("up");
        }
        public void BtnArrowLeft_Dis()
        {
            _btnArrowLeft.PostStateMachineEvent("dis");
        }
        public void BtnArrowLeft_Hide()
        {
            _btnArrowLeft.PostStateMachineEvent("hide");
        }

        public void BtnArrowRight_NoSoundHover()
        {
            _btnArrowRight.PostStateMachineEvent("noSoundHover");
        }

        public void BtnArrowRight_YesSoundHover()
        {
            _btnArrowRight.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnArrowRight_Up()
        {
            _btnArrowRight.PostStateMachineEvent("up");
        }
        public void BtnArrowRight_Dis()
        {
            _btnArrowRight.PostStateMachineEvent("dis");
        }
        public void BtnArrowRight_Hide()
        {
            _btnArrowRight.PostStateMachineEvent("hide");
        }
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

        /// <summary>
        /// Looks up the scene nodes by id before base initialization; the constructor depends on
        /// these fields being set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _infoPlaceholder = _sceneObject.FindById<WidgetNode>("infoPlaceholder");
            _dotsHolder = _sceneObject.FindById<ControlNode>("dotsHolder");
            _btnArrowLeft = _sceneObject.FindById<ButtonNode>("btnArrowLeft");
            _btnArrowRight = _sceneObject.FindById<ButtonNode>("btnArrowRight");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
        #endregion
    }
}
