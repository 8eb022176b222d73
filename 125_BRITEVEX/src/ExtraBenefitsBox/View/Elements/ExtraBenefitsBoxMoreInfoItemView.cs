/*
 * Scroll-list row for a "more info" entry. SetData only stores the model, and a click on the row's
 * button raises Clicked with that stored model. The three button helpers post named events to the
 * button's state machine.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.ExtraBenefitsBox.View.Model;

namespace BRITEVEX.ExtraBenefitsBox.View.Elements
{
    [SF.Common.UI.SceneResource("ExtraBenefitsBox/sceneMoreInfo.object")]
    public class ExtraBenefitsBoxMoreInfoItemView : ScrollItemNode, IDataView<ExtraBenefitsMoreInfoItemModel>
    {
        private ExtraBenefitsMoreInfoItemModel _model;

        public ControlNode _moreInfo;
        public ButtonNode _btnMoreInfo;

        /// <summary>
        /// The event starts with an empty handler, so raising it never meets a null delegate. A
        /// click before SetData passes null to handlers.
        /// </summary>
        public event Action<ExtraBenefitsMoreInfoItemModel> Clicked = a => { };

        public ExtraBenefitsBoxMoreInfoItemView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // _btnMoreInfo is assigned in InitializeComponents, so that lookup must have run
            // before this line or the subscription fails.
            _btnMoreInfo.Clicked += HandleClicked;
        }

        private void HandleClicked()
        {
            Clicked(_model);
        }

        public void SetData(ExtraBenefitsMoreInfoItemModel model, int tag)
        {
            _model = model;
        }

        public void BtnMoreInfo_NoSoundHover()
        {
            _btnMoreInfo.PostStateMachineEvent("noSoundHover");
        }

        public void BtnMoreInfo_YesSoundHover()
        {
            _btnMoreInfo.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnMoreInfo_Up()
        {
            _btnMoreInfo.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _moreInfo = _sceneObject.FindById<ControlNode>("MoreInfo");
            // The button is searched under the MoreInfo node, so MoreInfo has to be found first.
            _btnMoreInfo = _moreInfo.FindById<ButtonNode>("btnMoreInfo");

            base.InitializeComponents();
        }
    }
}
