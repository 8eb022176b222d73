/*
 * Storage contract fixing the stored presenter type to an int array result.
 */
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    internal interface ICardsSendGiftFeatureStorage: ICommandPresenterStorage<PresentationRootWithResult<int[]>>
    {
    }
}
