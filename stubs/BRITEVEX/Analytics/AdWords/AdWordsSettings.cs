// Stand-in for the framework's AdWordsSettings (BRITEVEX.Analytics.AdWords): the conversion id and the label of a sale
// conversion, from the dynamic config ("adwords:conversion_id", "adwords:payment_label").
namespace BRITEVEX.Analytics.AdWords
{
    public class AdWordsSettings
    {
        public AdWordsSettings(string conversionId, string saleLabel)
        {
            ConversionId = conversionId;
            SaleLabel = saleLabel;
        }

        public string ConversionId { get; }

        public string SaleLabel { get; }
    }
}
