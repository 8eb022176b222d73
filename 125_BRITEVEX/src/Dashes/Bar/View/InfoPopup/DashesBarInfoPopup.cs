/*
 * Info popup view that stacks page images in a content area and shows one at a time. It lays page
 * controls out in a centred horizontal row and forwards swipe gestures on the content area through
 * the Swipe event. A presenter drives it by adding pages and controls, then calling ShowPage. Node
 * fields are looked up by id in InitializeComponents, and the constructor uses them, so they must
 * already be set when base(...) returns.
 */
using System;
using System.Linq;
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Tools;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.InfoPopup
{
    [SceneResource("Dashes/Info/sceneInfo@.object", ScreenConstructor.Value, SceneVersion.V3)]
    public class DashesBarInfoPopup : DashesPopupBase, IDashesBarInfoPopup        
    {
        /// <summary>
        /// Starts with an empty handler, so Invoke never runs on a null delegate.
        /// </summary>
        public event Action<Monosyne.Input.SwipeDirection> Swipe = _ => { };
        public Monosyne.Scene.V3.Widgets.WidgetNode _placeContent;
        public Monosyne.Scene.V3.ControlNode _placeBtn;
        public Monosyne.Scene.V3.Widgets.ButtonNode _buttonX;
        
        public DashesBarInfoPopup(Monosyne.Scene.V3.ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Wires the X button to close the popup with DashesPopupResult.Close.
            HandleCloseButton(_buttonX, DashesPopupResult.Close);
            _placeContent.TouchEvent += OnTouchEvent;
            // The touchable area is fixed to the content node's bounds as measured at
            // construction.
            _placeContent.TouchableArea = _placeContent.BoundingRect;
        }

        /// <summary>
        /// Each page image becomes a hidden ImageStreamNode whose id comes from the page number.
        /// ShowPage later finds pages by that same id, and DrawOrder equals the page number.
        /// </summary>
        public void AddPage(int page, System.IO.Stream image)
        {
            var imageStreamNode = new ImageStreamNode(Game)
            {
                Id = DashesBarDynamicAssets.GetInfoPage(page),
                DrawOrder = page,
                Hidden = true
            };
            imageStreamNode.SetStream(image);
            
            _placeContent.AddChild(imageStreamNode);
        }

        public void AddControl(DashesInfoControl control)
        {
            // Controls are placed left to right at the summed width of those already added. The
            // row is then offset so it is centred. For example, with a container width of 300, 80
            // already used and a control 40 wide, the new control sits at 80 and the row is offset
            // by (300 - 80 - 40) / 2 = 90.
            var sum = _placeBtn.Children.Sum(c => c.BoundingRect.Width);
            var controlWidth = control.BoundingRect.Width;

            control.TransformModel.PositionX = sum;
            _placeBtn.AddChild(control);
            _placeBtn.TransformModel.PositionX = (_placeBtn.BoundingRect.Width - sum - controlWidth) / 2f;
            
            // A control skewed by 180, as DashesInfoPageArrow.AsLast sets, is shifted right by its
            // own width. The check uses a tolerance of 0.01.
            if (control.TransformModel.SkewX.IsEqual(180, 0.01f))
            {
                control.TransformModel.PositionX += control.BoundingRect.Width;
            }
        }

        public void ShowPage(int currentPage)
        {
            // Every child except the one whose id matches currentPage is hidden. A page number
            // with no matching image hides all pages.
            _placeContent.Children.Each(page => page.Hidden = page.Id != DashesBarDynamicAssets.GetInfoPage(currentPage));
        }

        private void OnTouchEvent(Monosyne.Scene.V3.Widgets.WidgetNode node, Monosyne.Events.AbstractTouchEvent touch)
        {
            // Only swipe events are forwarded. Every other touch on the content area is ignored.
            if (touch is Monosyne.Events.SwipeEvent swipeEvent)
            {
                Swipe.Invoke(swipeEvent.Direction);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _placeContent.TouchEvent -= OnTouchEvent;
            }
            
            base.Dispose(disposing);
        }

        public void ButtonX_NoSoundHover()
        {
            _buttonX.PostStateMachineEvent("noSoundHover");
        }

        public void ButtonX_YesSoundHover()
        {
            _buttonX.PostStateMachineEvent("yesSoundHover");
        }

        public void ButtonX_Up()
        {
            _buttonX.PostStateMachineEvent("up");
        }


        /// <summary>
        /// The node ids must exist in the scene. These lookups run before base initialisation.
        /// </summary>
        protected override void InitializeComponents()
        {
            _placeContent = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.WidgetNode>("PlaceContent");
            _placeBtn = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("PlaceBtn");
            _buttonX = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("buttonX");
            base.InitializeComponents();
        }
    }
}
