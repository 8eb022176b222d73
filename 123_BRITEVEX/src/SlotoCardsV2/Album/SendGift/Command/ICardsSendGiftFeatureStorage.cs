using SM.EventBusExtensions.Commands;
using SM.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    /// <summary>
    /// Presenter storage for the gift picker.
    /// </summary>
    internal interface ICardsSendGiftFeatureStorage: ICommandPresenterStorage<PresentationRootWithResult<int[]>>
    {
    }
}
