// Stand-in for the in-app API's banner model contract (BRITEVEX.InApp.API.Model.IBannerModel): what a banner (an
// in-app message, a clan tournament, a challenge...) shows from.
namespace BRITEVEX.InApp.API.Model
{
    public interface IBannerModel
    {
        /// <summary>Whether the banner shows a countdown to ExpirationDate.</summary>
        bool IsTimerEnabled { get; }

        System.DateTime ExpirationDate { get; }
    }
}
