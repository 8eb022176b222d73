/*
 * Pager dot for one page. ForPage binds it to a page number, and clicking its button raises
 * Clicked with type ExactPage and that number. Activate and Deactivate switch the dot between
 * active and inactive states instead of hiding it.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne.Ext;

namespace BRITEVEX.Auctions.View.Popup.Info
{
    [SceneResource("Auction/Popups/Info/sceneIndication.object", ScreenConstructor.Full)]
    public class AuctionsInfoPageDot : AuctionsInfoControl
    {
        public ControlNode _indication;
        public ButtonNode _btnIndication;
        public ControlNode _dotState;

        public AuctionsInfoPageDot(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The page is not known yet; until ForPage is called, a click reports page 0.
            _type = AuctionsInfoControlType.ExactPage;
        }

        protected override ButtonNode Button
        {
            get { return _btnIndication; }
        }

        public override void Activate()
        {
            DotState_Active();
        }

        public override void Deactivate()
        {
            DotState_Inactive();
        }

        /// <summary>
        /// Sets both the Id and the click payload from one number: ForPage(3) gives Id "dot3", and
        /// later clicks raise Clicked(ExactPage, 3). Calling it again rebinds the dot.
        /// </summary>
        public void ForPage(int page)
        {
            Id = string.Format("dot{0}", page);
            _page = page;
        }

        #region Components Methods


        public void BtnIndication_NoSoundHover()
        {
            _btnIndication.PostStateMachineEvent("noSoundHover");
        }

        public void BtnIndication_YesSoundHover()
        {
            _btnIndication.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnIndication_Up()
        {
            _btnIndication.PostStateMachineEvent("up");
        }

        public void DotState_Inactive()
        {
            _dotState.PostStateMachineEvent("inactive");
        }

        public void DotState_Active()
        {
            _dotState.PostStateMachineEvent("active");
        }

        protected override void InitializeComponents()
        {
            _indication = _sceneObject.FindById<ControlNode>("indication");
            _btnIndication = _indication.FindById<ButtonNode>("btnIndication");
            // Each lookup searches inside the node found just before it: indication, then its
            // button, then the dot state. This order must be kept.
            _dotState = _btnIndication.FindById<ControlNode>("dotState");

            base.InitializeComponents();
        }

        #endregion Components Methods
    }
}
