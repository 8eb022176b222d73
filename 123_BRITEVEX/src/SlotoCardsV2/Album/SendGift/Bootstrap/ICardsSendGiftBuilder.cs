/*
 * Builds a PresentationRootWithResult whose result is an int array, from an ISendCardGiftContext.
 */
using BRITEVEX.SlotoCardsV2.API.SendGift;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Bootstrap
{
    internal interface ICardsSendGiftBuilder
    {
        PresentationRootWithResult<int[]> Build(ISendCardGiftContext context);
    }
}
