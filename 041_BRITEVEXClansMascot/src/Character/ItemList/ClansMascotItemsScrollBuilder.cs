/*
 * Builds the scrollable table for the mascot item list. A DataViewBindingEx maps scroll-item
 * models to ClansMascotListItem views and header models to ClansMascotItemListHeader views, then
 * ModelViewUtils turns that binding into a TableNode of the requested size.
 */
using System;
using SF.Common.UI.ModelView;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using XLog;

namespace BRITEVEX.ClansMascot.Character.ItemList
{
	public class ClansMascotItemsScrollBuilder : IClansMascotItemsScrollBuilder
	{
		private readonly SF.Common.View.IUIFactory _uiFactory;
		private readonly Game _game;
		private static readonly Logger Log = LogManager.Default.GetLogger( "ClansMascotItemsScrollBuilder" );

		public ClansMascotItemsScrollBuilder( SF.Common.View.IUIFactory uiFactory, Game game )
		{
			_uiFactory = uiFactory;
			_game = game;
		}

		public TableNode Build( Size scrollSize, Func<ClansMascotListItem> itemFactory )
		{
			var dataViewBinding = new DataViewBindingEx();
			dataViewBinding.Bind<ClansMascotScrollItemModel, ClansMascotListItem>();
			dataViewBinding.Bind<ClansMascotHeaderModel, ClansMascotItemListHeader>();
			// List item views come from the caller's factory, while header views are always made
			// through the injected UI factory, so only item construction varies per caller.
			dataViewBinding.RegisterViewFactory( itemFactory );
			dataViewBinding.RegisterViewFactory<ClansMascotItemListHeader>( () => _uiFactory.CreateAndInitialize<ClansMascotItemListHeader>() );
			return ModelViewUtils.CreateTableNode( _game, dataViewBinding, scrollSize, 1f );
		}
	}
}
