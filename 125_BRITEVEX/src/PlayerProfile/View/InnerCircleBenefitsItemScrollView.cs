/*
 * Scroll list item that shows a benefits panel with a single button. Clicking the button raises
 * ButtonClicked with an InnerCircleBenefits action whose flag is always true. The item takes no
 * data from its model. Its other methods post fixed events to the button's state machine.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.PlayerProfile.View
{
    [SceneResource("PlayersProfile/Popup/scenePRASBenefit.object")]
    public class InnerCircleBenefitsItemScrollView : ScrollItemNode, IDataView<InnerCircleBenefitsModel>, IScrollItem, 
        IProfileViewButton<PlayerProfileButtonActionModel>
    {
        // Events
        public event Action<PlayerProfileButtonActionModel> ButtonClicked;

        // Nodes
        public ControlNode _pRASBenefitPanel;
        public ButtonNode _btnPRASBenefit;
        public BitmapTextNode _txtMembershipClickToSee;
        public BitmapTextNode _txtMembershupBenefits;

        // Constructors
        public InnerCircleBenefitsItemScrollView(AbstractNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // The button is assigned only in InitializeComponents, so this subscription relies on
            // that lookup having already run during the base constructor.
            _btnPRASBenefit.Clicked += delegate
            {
                ButtonClicked(new PlayerProfileButtonActionModel(PlayerProfileButtonActionType.InnerCircleBenefits, true));
            };
        }

        // Methods
        public void SetData(InnerCircleBenefitsModel model, int tag)
        {
        }

        /// <summary>
        /// These helpers pass a plain string event name to the button's state machine, so the
        /// compiler does not catch a misspelt name.
        /// </summary>
        public void BtnPRASBenefit_NoSoundHover()
        {
            _btnPRASBenefit.PostStateMachineEvent("noSoundHover");
        }

        public void BtnPRASBenefit_YesSoundHover()
        {
            _btnPRASBenefit.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnPRASBenefit_Up()
        {
            _btnPRASBenefit.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // The panel is found first because the button and both texts are looked up inside it
            // rather than in the whole scene.
            _pRASBenefitPanel = _sceneObject.FindById<ControlNode>("PRASBenefitPanel");
            _btnPRASBenefit = _pRASBenefitPanel.FindById<ButtonNode>("btnPRASBenefit");
            _txtMembershipClickToSee = _pRASBenefitPanel.FindById<BitmapTextNode>("txtMembershipClickToSee");
            _txtMembershupBenefits = _pRASBenefitPanel.FindById<BitmapTextNode>("txtMembershupBenefits");
            base.InitializeComponents();
        }
    }
}
