/*
 * Info popup that shows one image page at a time and a row of controls. Pages are added hidden,
 * with Ids from GetInfoPage and draw order equal to the page number. ShowPage then reveals only
 * the page whose Id matches. Swipe gestures on the content area are raised through the Swipe
 * event, and the X button closes the popup with the Close result.
 */
using System;
using System.IO;
using System.Linq;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using BRITEVEX.Auctions.View.AssetConfigs;
using BRITEVEX.Auctions.View.Popup.Interface;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup.Info
{
    [SceneResource("Auction/Popups/Info/scenePopup@.object")]
    public class AuctionsInfoPopup : AuctionsPopupBase, IAuctionsInfoPopup
    {
        public WidgetNode _placeContent;
        public ControlNode _placeBtn;
        public ButtonNode _buttonX;

        public AuctionsInfoPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager){
            HandleCloseButton(_buttonX, AuctionsPopupResult.Close);
            _placeContent.TouchEvent += OnTouchEvent;
            // The touch area is copied from the bounds once, so later size changes to the content
            // node do not enlarge it.
            _placeContent.TouchableArea = _placeContent.BoundingRect;
        }

        public event Action<SwipeDirection> Swipe = a => { };

        public void AddPage(int page, Stream image)
        {
            var imageStreamNode = new ImageStreamNode(Game){
                Id = AuctionsDynamicAssetsComposer.GetInfoPage(page),
                DrawOrder = page,
                Hidden = true
            };
            imageStreamNode.SetStream(image);
            _placeContent.AddChild(imageStreamNode);
        }

        public void AddControl(AuctionsInfoControl control)
        {
            // Controls are laid out left to right: the new one starts where the existing
            // children's widths end. The whole row is then shifted by half the leftover width to
            // center it. With row width 300, existing width 100 and a 50-wide control, the control
            // sits at 100 and the row moves to 75.
            var occupiedSpace = _placeBtn.Children.Sum(c => c.BoundingRect.Width);
            var controlWidth = control.BoundingRect.Width;

            control.TransformModel.PositionX = occupiedSpace;
            _placeBtn.AddChild(control);

            _placeBtn.TransformModel.PositionX = (_placeBtn.BoundingRect.Width - occupiedSpace - controlWidth) / 2;

            // A control skewed by 180 is drawn mirrored, so it is moved right by its width to stay
            // in its slot.
            if(control.TransformModel.SkewX.IsEqual(180))
                control.TransformModel.PositionX += control.BoundingRect.Width;
        }

        public void ShowPage(int currentPage)
        {
            // Every child whose Id differs is hidden, so a page number with no matching page hides
            // all pages.
            _placeContent.Children.Each(page => page.Hidden = page.Id != AuctionsDynamicAssetsComposer.GetInfoPage(currentPage));
        }

        private void OnTouchEvent(WidgetNode node, AbstractTouchEvent touch)
        {
            // Only swipe events are forwarded; other touches on the content area are ignored.
            var swipeEvent = touch as SwipeEvent;
            if(swipeEvent != null)
                Swipe(swipeEvent.Direction);
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is removed only on explicit disposal, matching the subscription made in
            // the constructor.
            if(disposing)
                _placeContent.TouchEvent -= OnTouchEvent;
            
            base.Dispose(disposing);
        }

        #region Events

        /// <summary>
        /// Each of these handlers posts the named event to the X button's state machine.
        /// </summary>
        public void ButtonX_NoSoundHover(){
            _buttonX.PostStateMachineEvent("noSoundHover");
        }

        public void ButtonX_YesSoundHover(){
            _buttonX.PostStateMachineEvent("yesSoundHover");
        }

        public void ButtonX_Up(){
            _buttonX.PostStateMachineEvent("up");
        }

        #endregion

        protected override void InitializeComponents(){
            // The constructor body reads these three fields, so they must be resolved by Id here
            // before it runs.
            _placeContent = _sceneObject.FindById<WidgetNode>("PlaceContent");
            _placeBtn = _sceneObject.FindById<ControlNode>("PlaceBtn");
            _buttonX = _sceneObject.FindById<ButtonNode>("ButtonX");
            base.InitializeComponents();
        }
    }
}
