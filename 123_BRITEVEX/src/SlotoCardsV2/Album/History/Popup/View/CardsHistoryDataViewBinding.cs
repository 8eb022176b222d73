/*
 * Binds card history row data to CardsHistoryItemView rows by specializing the shared table
 * binding; all behavior comes from the base class, which gets the UI factory and binding.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.View
{
	using SF.Common.UI.ModelView;
	using SF.Common.View;
	
	using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
	using BRITEVEX.SlotoCardsV2.Album.Common.View.TableView;
	using BRITEVEX.SlotoCardsV2.Album.History.Popup.View.ViewData;

	internal class CardsHistoryDataViewBinding :
		CardsTableDataViewBinding<CardHistoryItemViewData, CardsHistoryItemView>
	{
		public CardsHistoryDataViewBinding(
			IUIFactory uiFactory,
			DataViewBindingEx binding)
			: base(uiFactory, binding)
		{
		}
	}
}
