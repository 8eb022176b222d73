/*
 * Row placed between benefit rows in the scroll list. It has no content to bind, so construction
 * and SetData do nothing beyond loading its scene.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using PaymentPageTemplate.View.Benefits;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;

namespace BRITEVEX.ExtraBenefitsBox.View.Elements
{
    [SF.Common.UI.SceneResource("ExtraBenefitsBox/sceneSeparator.object")]
    public class ExtraBenefitsBoxSeparator : ScrollItemNode, IDataView<PaymentPageTemplateBenefitSeparatorModelStub>
    {
        public ExtraBenefitsBoxSeparator(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            
        }

        /// <summary>
        /// Neither the model nor the tag is read, so every separator looks the same whatever data
        /// it is given.
        /// </summary>
        public void SetData(PaymentPageTemplateBenefitSeparatorModelStub model, int tag)
        {
            
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
