/*
 * Builds the history popup's scroll slider as a CardsHistorySliderView inside a
 * CardsHistorySliderContainer, using the shared table slider factory with the UI factory and the
 * popup's slider container.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.View
{
	using Monosyne.Ext;
	using Monosyne.MVC;

	using SF.Common.UI.ModelView;
	using SF.Common.View;

	using BRITEVEX.SlotoCardsV2.Album.Common.Model;
	using BRITEVEX.SlotoCardsV2.Album.Common.View.TableView;
	using BRITEVEX.SlotoCardsV2.Album.History.Popup.View.Slider;

	internal class CardsHistorySliderFactory : CardsTableSliderFactory<CardsHistorySliderView, CardsHistorySliderContainer>
	{
		public CardsHistorySliderFactory(
			IUIFactory uiFactory,
			ICardsSliderContainer sliderContainer)
			: base(uiFactory, sliderContainer)
		{
		}
	}
}
