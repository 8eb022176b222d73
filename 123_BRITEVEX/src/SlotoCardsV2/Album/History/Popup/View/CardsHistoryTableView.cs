/*
 * Presents card history rows as a table by reusing the shared card table view, wired with the
 * container, row binding and slider factory it receives.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.View
{
	using BRITEVEX.SlotoCardsV2.Album.Common.View.TableView;
	using BRITEVEX.SlotoCardsV2.Album.History.Popup.View.ViewData;

	internal class CardsHistoryTableView : 
		CardsTableView<CardHistoryItemViewData>, ICardsHistoryTableView
	{
		public CardsHistoryTableView(
			ICardsTableViewContainer tableViewContainer,
			ICardsTableDataViewBinding binding,
			ICardsTableSliderFactory sliderFactory)
			: base(
				tableViewContainer,
				binding,
				sliderFactory)
		{
		}
	}
}
