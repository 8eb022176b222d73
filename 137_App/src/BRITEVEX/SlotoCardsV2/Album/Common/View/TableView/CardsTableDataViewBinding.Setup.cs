namespace BRITEVEX.SlotoCardsV2.Album.Common.View.TableView
{
	internal partial class CardsTableDataViewBinding<TViewData, TView>
	{
		/// <summary>
		/// Binds the table's items to their view, each made (initialized) by the UI factory.
		/// </summary>
		private void SetupBinding()
		{
			_binding.Bind<TViewData, TView>(() => _uiFactory.CreateAndInitialize<TView>());
		}
	}
}
