/*
 * Pager arrow control that shows or hides itself on Activate and Deactivate. When its button is
 * clicked it reports its type through the base Clicked event. A new arrow is the left one, and
 * AsLast turns the same instance into the right arrow.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne.Ext;

namespace BRITEVEX.Auctions.View.Popup.Info
{
    [SceneResource("Auction/Popups/Info/sceneArrow.object", ScreenConstructor.Full)]
    public class AuctionsInfoPageArrow : AuctionsInfoControl
    {
        /// <summary>
        /// AsLast applies this value to SkewX; nothing else in this class reads it.
        /// </summary>
        public const int RotationAngle = 180;

        public ControlNode _arrow;
        public ButtonNode _btnArrow;

        public AuctionsInfoPageArrow(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _type = AuctionsInfoControlType.Left;
            Id = "arrow1";
        }

        protected override ButtonNode Button
        {
            get { return _btnArrow; }
        }

        public override void Activate()
        {
            Hidden = false;
        }

        public override void Deactivate()
        {
            Hidden = true;
        }

        /// <summary>
        /// Changes this instance and returns it, so it can be chained right after construction, and
        /// calling it twice repeats the same assignments. The page number is never set in this
        /// class and stays at its default of 0.
        /// </summary>
        public AuctionsInfoControl AsLast()
        {
            _type = AuctionsInfoControlType.Right;
            Id = "arrow2";
            TransformModel.SkewX = RotationAngle;
            return this;
        }

        #region Components Methods


        public void BtnArrow_NoSoundHover()
        {
            _btnArrow.PostStateMachineEvent("noSoundHover");
        }

        public void BtnArrow_YesSoundHover()
        {
            _btnArrow.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnArrow_Up()
        {
            _btnArrow.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _arrow = _sceneObject.FindById<ControlNode>("arrow");
            // The button is looked up inside the arrow node, so _arrow must be found first.
            _btnArrow = _arrow.FindById<ButtonNode>("btnArrow");

            base.InitializeComponents();
        }

        #endregion Components Methods
    }
}
