using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service.Dto;

namespace BRITEVEX.SlotoCards.Model
{
    /// <summary>
    /// Builds the tradables model from the server's answer; no answer (a failed request) gives no albums.
    /// </summary>
    public class SlotoCardsTradablesModelBuilder
    {
        public SlotoCardsTradablesModel Build(SlotoCardsTradablesDto dto)
        {
            return new SlotoCardsTradablesModel(dto?.albumsWithTradables ?? new int[0]);
        }
    }
}
