/*
 * Holds a DataViewBindingEx and exposes it through Binding. The constructor stores the UI factory
 * and binding before calling SetupBinding, so both fields are already set while SetupBinding runs.
 */
using ContentSystem.Scenes;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using SF.Common.UI.ModelView;
using SF.Common.View;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.TableView
{
	internal partial class CardsTableDataViewBinding<TViewData, TView> : ICardsTableDataViewBinding 
		where TView : IDataView<TViewData>, IDisposableOwner
	{
		private readonly IUIFactory _uiFactory;
		private readonly DataViewBindingEx _binding;
		
		public CardsTableDataViewBinding(IUIFactory uiFactory,
			DataViewBindingEx binding)
		{
			_uiFactory = uiFactory;
			_binding = binding;
			SetupBinding();
		}

		public IDataViewBinding Binding => _binding;
	}
}
