using System;

using Monosyne.Scene.V3;

using BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData;

using SF.Common.Navigation;
using SF.Common.UI;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View
{

	/// <summary>
	/// Flags enum: one popup result can combine several actions, e.g. OpenGallery | Share is 1 | 4
	/// = 5.
	/// </summary>
	[Flags]
	public enum CardsReceivedPopupViewResult
	{
		/// <summary>
		/// None is zero, so it means no action was chosen.
		/// </summary>
		None = 0,
		OpenGallery = 1,
		OpenAceGame = 1 << 1,
		Share = 1 << 2,
		/// <summary>
		/// Set when the popup closed by itself instead of by the player.
		/// </summary>
		AutoClose = 1 << 3,
		/// <summary>
		/// Closed by the player: a bit of its own, so a close is none of the actions above (CloseWithShare adds Share).
		/// </summary>
		Close = 1 << 4,
		CloseWithShare = Close | Share,
		CloseWithoutShare = Close,
		Default = Close
	}

	/// <summary>
	/// Cards received popup view; its result is the set of actions the player chose.
	/// </summary>
	public interface ICardsReceivedPopupView : IContentViewWithResult<CardsReceivedPopupViewResult, AbstractNode>, ICancellable, IDisposable
	{
		void SetData(CardsReceivedViewData viewData);
		/// <summary>
		/// isShiny selects the shiny version of the opening animation.
		/// </summary>
		Task StartAnimation(bool isShiny);
	}
}
