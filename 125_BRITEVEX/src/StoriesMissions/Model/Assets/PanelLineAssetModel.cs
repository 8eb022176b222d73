/*
 * Holds the text, background image URL and character image URL shown for one progress step of the
 * panel, each set once in the constructor.
 */
namespace BRITEVEX.StoriesMissions.Model.Assets {
    public class PanelLineAssetModel {
        public readonly string Text;
        public readonly string BackgroundImageUrl;
        public readonly string CharacterImageUrl;

        public PanelLineAssetModel(string text, string backgroundImageUrl, string characterImageUrl) {
            Text = text;
            BackgroundImageUrl = backgroundImageUrl;
            CharacterImageUrl = characterImageUrl;
        }
    }
}
