/*
 * Supplies the wild card error popup texts: title, message and OK button label. Each read builds a
 * new descriptor.
 */
using SF.Common.Utils;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Error
{
	internal class WildCardErrorTextsProvider : IWildCardErrorTextsProvider
	{
		public PopupTextDescriptor WildCardDescriptor =>
			new PopupTextDescriptor(
				AppResources.Popups_title_OopsEMark_upper,
				AppResources.Popups_CollectiblesWildCard_Error,
				AppResources.Popups_btnName_Ok);
	}
}
