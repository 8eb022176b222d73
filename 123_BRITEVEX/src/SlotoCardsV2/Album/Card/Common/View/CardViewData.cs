/*
 * Carries the fixed data needed to draw one card face: its id, displayed type, layout version,
 * open or closed state, animation, name, image and mask URLs, star count, frame colour and shiny
 * flag. The constructor sets every value, the properties only read them, and the factory in this
 * folder fills them from a card state.
 */
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View {
    public class CardViewData {
        public CardViewData(int id, SlotoCardType cardType, CardViewVersion viewVersion, CardAvailability availability, CardAnimationType animationType,
                            string name, string imageUrl, int starsCount, Color frameColor, bool isShiny, string maskImageUrl) {
            Id = id;
            CardType = cardType;
            ViewVersion = viewVersion;
            Availability = availability;
            AnimationType = animationType;
            Name = name;
            ImageUrl = imageUrl;
            StarsCount = starsCount;
            FrameColor = frameColor;
            IsShiny = isShiny;
            MaskImageUrl = maskImageUrl;
        }

        public int Id { get; }
        public SlotoCardType CardType { get; }
        public CardViewVersion ViewVersion { get; }
        public CardAvailability Availability { get; }
        public CardAnimationType AnimationType { get; }
        public string Name { get; }
        public string ImageUrl { get; }
        /// <summary>
        /// Filled from the card config's rareness value by the factory.
        /// </summary>
        public int StarsCount { get; }
        public Color FrameColor { get; }
        public bool IsShiny { get; }
        public string MaskImageUrl { get; }
    }
}
