using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.API.Card
{
    /// <summary>
    /// Makes small card views for other features and fills them from the albums it loaded: Initialize loads the albums
    /// named (and the cards' art) and tells whether all loaded; a card is shown only if its album was loaded.
    /// </summary>
    public interface IExternalCardViewManager
    {
        Task<bool> Initialize(int[] affectedAlbums);

        IExternalCardView CreateCardView();

        void SetupCardView(IExternalCardView view, int cardId, ExternalCardAvailability availability = ExternalCardAvailability.None, bool ignoreShiny = false);

        /// <summary>A card view that also shows the card's indication (the wheel of stars' card selection uses it).</summary>
        IExternalCardView CreateIndicatedCardView();

        void SetupIndicatedCardView(IExternalCardView view, int cardId, ExternalCardAvailability availability = ExternalCardAvailability.None, bool ignoreShiny = false);
    }
}
