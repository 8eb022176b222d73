using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    /// <summary>
    /// Keeps the built gift feature so other code can reach it.
    /// </summary>
    internal interface ICardsSendGiftFeatureStorage
    {
        PresentationRootWithResult<int[]> Feature { get; set; }
    }
}
