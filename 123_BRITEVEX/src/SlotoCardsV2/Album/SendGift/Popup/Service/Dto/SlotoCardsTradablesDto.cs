/*
 * Response model of the tradables request, holding a single integer array.
 */
using JetBrains.Annotations;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service.Dto
{
    [UsedImplicitly]
    public class SlotoCardsTradablesDto
    {
        [UsedImplicitly]
        public int[] albumsWithTradables;
    }
}
