/*
 * Supplies the set header. Queries keyed by set id cover clan and coin rewards and,
 * asynchronously, shinable rewards, info, extra reward image, finished state, lock state and the
 * number of sets needed to unlock. Alongside these it exposes the reactive current set, its
 * collect progress, card counts and logo URLs.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using SF.Common;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor
{
    public interface IAlbumSetHeaderInteractor
    {
        bool HasClanReward(int setId);
        double GetClanPointsAmount(int setId);
        double GetCoinsRewardAmount(int setId);
        Task<double> GetShinableCoinsRewardAmount(int setId);
        /// <summary>
        /// Unlike the methods, these members and the logo URLs take no set id, so they report
        /// whichever set the implementation holds.
        /// </summary>
        float CollectProgress { get; }
        int CollectedCardsCount { get; }
        int CardsCount { get; }
        Task<ShinySetInfo> GetShinableInfo(int setId);
        IReadOnlyProperty<SetState> CurrentSet { get; }
        Task<string> GetShinableExtraRewardImageUrl(int setId);
        Task<bool> IsShinableSetFinished(int setId);
        string LogoUrl { get; }
	    string BrandedSetLogoUrl { get; }
        Task<bool> IsShinable(int setId);
        Task<bool> IsShinableLocked(int setId);
        Task<int> GetShinableSetsCountToUnlock(int setId);
    }
}
