/*
 * Scroll-list row that shows one benefit by wrapping a benefits holder view. The constructor
 * builds the holder through the UI factory and attaches it under the row's place-items container.
 * SetData passes the row's single model on to that holder, marked with the extra-benefits-box view
 * type.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API.Model.Benefits;
using PaymentPageTemplate.View.Benefits;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;

namespace BRITEVEX.ExtraBenefitsBox.View.Elements
{
    [SF.Common.UI.SceneResource("ExtraBenefitsBox/sceneBenefitPlaceItem.object")]
    public class ExtraBenefitsBoxBenefitItem : ScrollItemNode, IDataView<PaymentPageTemplateBenefitModel>
    {
        private readonly PaymentPageTemplateBenefitsHolderView _benefitView;

        public ControlNode _placeItemsContainer;

        public ExtraBenefitsBoxBenefitItem(ContainerNode rootNode, IHierarchicContentManager contentManager, UIFactory uiFactory) : base(rootNode, contentManager)
        {
            _benefitView = BuildView(uiFactory);
            // This relies on InitializeComponents having already run during base construction,
            // because that is the only place _placeItemsContainer is assigned.
            _placeItemsContainer.AddChild(_benefitView);
        }

        public void SetData(PaymentPageTemplateBenefitModel model, int tag)
        {
            // The tag is ignored. Each call replaces what the holder shows with a one-element
            // array, so a reused row shows only its latest model.
            _benefitView.SetBenefits(new [] { model }, PaymentPageTemplateBenefitViewType.ExtraBenefitBox);
        }

        private PaymentPageTemplateBenefitsHolderView BuildView(UIFactory uiFactory)
        {
            var benefitsHolderView = uiFactory.CreateAndInitialize<PaymentPageTemplateBenefitsHolderView>();
            benefitsHolderView.Initialize();
            return benefitsHolderView;
        }

        protected override void InitializeComponents()
        {
            _placeItemsContainer = _sceneObject.FindById<ControlNode>("PlaceItemsContainer");

            base.InitializeComponents();
        }
    }
}
