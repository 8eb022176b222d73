/*
 * Immutable text and image settings for the reward page. The title goes to header line one, the
 * header to line two, and the URL to the current chest image. Values are stored unchanged.
 */
namespace BRITEVEX.Clans.Arena.Chests.RewardPage.Presenter
{
    public class RewardPagePresenterAssetsModel
    {
        /// <summary>
        /// With Empty, both header lines keep their scene text and the presenter logs a missing
        /// chest image.
        /// </summary>
        public readonly static RewardPagePresenterAssetsModel Empty =
            new RewardPagePresenterAssetsModel(
                string.Empty,
                string.Empty,
                string.Empty
            );
        
        public string Title { get; }
        
        public string Header { get; }
        
        public string ChestImageUrl { get; }
        
        public RewardPagePresenterAssetsModel(string title, string header, string chestImageUrl)
        {
            Title = title;
            Header = header;
            ChestImageUrl = chestImageUrl;
        }
    }
}
