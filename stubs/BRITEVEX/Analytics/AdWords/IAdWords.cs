// Stand-in for the framework's ad conversion tracker contract (BRITEVEX.Analytics.AdWords.IAdWords): the conversion
// SDK's version and the conversions the game reports (an install, a sale, any conversion by id and label).
namespace BRITEVEX.Analytics.AdWords
{
    public interface IAdWords
    {
        string SdkVersion { get; }

        void TrackInstall();

        void TrackSale(string value);

        void Track(string id, string label, string value, bool isRepeatable);
    }
}
