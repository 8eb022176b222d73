/*
 * The shinable part of the set header: four header states for regular completed, shiny completed,
 * all completed and all open, coin texts, and adding or removing an extra prize image by URL.
 */
namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction
{
    public interface IAlbumSetHeaderShinableView
    {
        void SetShinableRegularCompletedHeaderState();
        void SetShinableShinyCompletedHeaderState();
        void SetShinableAllCompletedHeaderState();
        void SetShinableAllOpenHeaderState();
        /// <summary>
        /// Takes ready-made strings, with the shiny amount first and the regular amount second.
        /// </summary>
        void SetShinableHeaderCoins(string shinyCoinsAmount, string regularCoinsAmount);
        void AddExtraPrize(string url);
        void RemoveExtraPrize();
    }
}
