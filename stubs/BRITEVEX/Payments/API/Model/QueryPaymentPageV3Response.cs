// Stand-in for the payment server's page answer (BRITEVEX.Payments.API.Model.QueryPaymentPageV3Response): the page's
// options.
namespace BRITEVEX.Payments.API.Model
{
    public class QueryPaymentPageV3Response
    {
        public OptionV3[] options;
    }
}
