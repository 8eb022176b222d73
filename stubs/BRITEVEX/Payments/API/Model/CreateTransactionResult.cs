// Stand-in for the framework's transaction creation answer (BRITEVEX.Payments.API.Model.CreateTransactionResult): the
// payment service's answer when a purchase's transaction is opened: its result ("OK"), the transaction's id and, when
// refused, the error the service names (e.g. MONETIZATION_FEATURE_ALREADY_PURCHASED).
using Newtonsoft.Json;

namespace BRITEVEX.Payments.API.Model
{
    public class CreateTransactionResult
    {
        [JsonProperty("result")]
        public string Result { get; set; }

        [JsonProperty("transactionId")]
        public string TransactionId { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        public bool IsSuccess => Result == "OK" && !string.IsNullOrEmpty(TransactionId);
    }
}
