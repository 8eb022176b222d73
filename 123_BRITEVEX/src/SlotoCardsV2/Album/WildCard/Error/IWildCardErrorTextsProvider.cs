/*
 * Supplies the PopupTextDescriptor for the wild card error popup.
 */
using SF.Common.Utils;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Error
{
    internal interface IWildCardErrorTextsProvider
    {
        PopupTextDescriptor WildCardDescriptor { get; }
    }
}
