using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Interactor
{
    /// <summary>
    /// Offer data and the recompletion action for the current user.
    /// </summary>
    internal interface IAlbumRecompletionInteractor
    {
        /// <summary>
        /// Total coins count for User
        /// </summary>
        Task<double> GetTotalCoinsCount();
        
        /// <summary>
        /// Total stars count for User
        /// </summary>
        Task<int> GetTotalStarsCount();  

        /// <summary>
        /// Complete the Album for user.
        /// </summary>
        Task<bool> RecompleteAlbum();

        /// <summary>
        /// Persistent image. Load right away
        /// </summary>
        Task<string> GetIntroContentUrl();

        /// <summary>
        /// Persistent image. Load right away
        /// </summary>
        Task<string> GetIntroTitleUrl();
        
        /// <summary>
        /// Dynamic image, should come from CMS+CDN. Assign only after asset loaded
        /// </summary>
        Task<string> GetRecompletionContentUrl();
        
        /// <summary>
        /// Dynamic image, should come from CMS+CDN. Assign only after asset loaded
        /// </summary>
        Task<string> GetRecompletionTitleUrl();
    }
}
