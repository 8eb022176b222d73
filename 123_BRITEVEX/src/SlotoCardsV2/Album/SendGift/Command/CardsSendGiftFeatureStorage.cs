/*
 * Mutable slot for the current presentation root, replaced on each duplicates request.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    internal class CardsSendGiftFeatureStorage: ICardsSendGiftFeatureStorage
    {
        public PresentationRootWithResult<int[]> Feature { get; set; }
    }
}
