/*
 * Builds a table node that fills the container's root node and uses the given data binding. It
 * then asks the slider factory for a slider tied to that table.
 */
using SF.Common.UI.ModelView;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using ContentSystem;
using ContentSystem.Scenes;
using BRITEVEX.CommonViews.Scroll;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.TableView
{
	internal class CardsTableView<TViewData> : ICardsTableView<TViewData>, IDisposable
	{
		private readonly TableNode _tableNode;
		private readonly ContainerNode _slider;

		public CardsTableView(ICardsTableViewContainer tableViewContainer, 
			ICardsTableDataViewBinding binding,
			ICardsTableSliderFactory sliderFactory)
		{
			var rectSize = default(Size);
			Rectangle.ToSize(ref tableViewContainer.RootNode.BoundingRect, ref rectSize);
			_tableNode = ModelViewUtils.CreateTableNode(
				tableViewContainer.RootNode.Game, binding.Binding, rectSize);
			tableViewContainer.RootNode.AddChild(_tableNode);
			// The slider is created only after the table is attached, because the factory needs
			// the table node.
			_slider = sliderFactory.CreateSlider(_tableNode);
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Each call replaces the whole data model with a new wrapped list and re-initializes the
		/// table. Updates are never incremental.
		/// </summary>
		public void SetData(TViewData[] viewModels)
		{
			_tableNode.DataModel = new WrappedListModel<TViewData>(viewModels, 1);
			_tableNode.Initialize();
		}
	}
}
