// Stand-in for the framework's AdWordsStub (BRITEVEX.Analytics.AdWords): the tracker used when conversion tracking is
// off ("adwords:enabled" false); it reports nothing.
namespace BRITEVEX.Analytics.AdWords
{
    public class AdWordsStub : IAdWords
    {
        public string SdkVersion => string.Empty;

        public void TrackInstall()
        {
        }

        public void TrackSale(string value)
        {
        }

        public void Track(string id, string label, string value, bool isRepeatable)
        {
        }
    }
}
