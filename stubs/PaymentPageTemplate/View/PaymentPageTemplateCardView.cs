// Stand-in for the payment page library's card view (PaymentPageTemplate.View.PaymentPageTemplateCardView): one payment
// page card drawn from its scene (the payment page kind picks the scene): what it gives (AmountTxt), its price (PriceTxt),
// its buy button (BuyBtn) and the button that opens its additional benefits (BenefitsBtn).
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace PaymentPageTemplate.View
{
    [SceneResource("PaymentPageTemplate/Card/scenePaymentPageCard.object", SceneVersion.V3)]
    [MultiSceneResource(SceneVersion.V3, "PaymentPageTemplate/Card/scenePaymentPageCard.object",
        "SlotoPaymentPageTemplate/Card/scenePaymentPageCard.object", "PaymentPageTemplate/Card/sceneMinimalisticPaymentPageCard.object")]
    public class PaymentPageTemplateCardView : UIControlV3
    {
        public PaymentPageTemplateCardView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public BitmapTextNode AmountTxt { get; private set; }

        public BitmapTextNode PriceTxt { get; private set; }

        public ButtonNode BuyBtn { get; private set; }

        public ButtonNode BenefitsBtn { get; private set; }

        protected override void InitializeComponents()
        {
            AmountTxt = _sceneObject.FindById<BitmapTextNode>("AmountTxt");
            PriceTxt = _sceneObject.FindById<BitmapTextNode>("PriceTxt");
            BuyBtn = _sceneObject.FindById<ButtonNode>("BuyBtn");
            BenefitsBtn = _sceneObject.FindById<ButtonNode>("BenefitsBtn");
            base.InitializeComponents();
        }
    }
}
