/*
 * Benefit-list entry that carries only a URL, set once at construction, used as the data of the
 * more-info row.
 */
using PaymentPageTemplate.API.Model.Benefits;

namespace BRITEVEX.ExtraBenefitsBox.View.Model
{
    public class ExtraBenefitsMoreInfoItemModel : PaymentPageTemplateBenefitModelBase
    {
        public readonly string Url;

        public ExtraBenefitsMoreInfoItemModel(string url)
        {
            Url = url;
        }
    }
}
