/*
 * Shows set rewards as ready-made text: coins alone, or coins with clan points.
 */
namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction
{
    public interface IAlbumSetRewardsView
    {
        void SetCoinsReward(string value);
        void SetClanRewards(string coins, string clanPoints);
    }
}
