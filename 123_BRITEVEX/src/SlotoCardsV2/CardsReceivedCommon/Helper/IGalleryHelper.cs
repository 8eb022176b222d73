/*
 * Opens the gallery within a given view context, as an awaitable Task.
 */
using System.Threading.Tasks;

using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Contracts;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Helper
{
	public interface IGalleryHelper
	{
		Task OpenGallery(IViewContext viewContext);
	}
}
