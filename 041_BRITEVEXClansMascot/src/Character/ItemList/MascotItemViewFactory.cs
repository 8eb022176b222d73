/*
 * Creates mascot item views, either synchronously or asynchronously, by asking the UI factory for
 * a ClanMascotItemView with the SceneResourcePathPattern attribute type and the item id. It then
 * gives each created view that same id, so its Name lookup can find the right text node.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using XLog;

namespace BRITEVEX.ClansMascot.Character.ItemList
{
	public class MascotItemViewFactory : IMascotItemViewFactory
	{
		private readonly IUIFactory _factory;
		private static readonly Logger Log = LogManager.Default.GetLogger( "MascotItemViewFactory" );

		public MascotItemViewFactory( IUIFactory factory )
		{
			_factory = factory;
		}

		public IClanMascotItemView Create( string itemId )
		{
			// Only null is rejected here: the caller gets null back and the factory is not called.
			if ( itemId == null )
			{
				Log.Error( "ItemId is empty." );
				return null;
			}

			var view = _factory.Create<ClanMascotItemView, SceneResourcePathPatternAttribute>( true, itemId );
			return InitWitItemId( view, itemId );
		}

		public async Task<IClanMascotItemView> CreateAsync( string itemId, CancellationToken token )
		{
			if ( itemId == null )
			{
				Log.Error( "ItemId is empty." );
				return null;
			}

			var view = await _factory.CreateAsync<ClanMascotItemView, SceneResourcePathPatternAttribute>( true, itemId, token );
			return InitWitItemId( view, itemId );
		}

		/// <summary>
		/// Both create paths end here. A null view from the factory is logged and returned as null,
		/// and any other view gets its id before it is returned.
		/// </summary>
		private ClanMascotItemView InitWitItemId( ClanMascotItemView view, string itemId )
		{
			if ( view != null )
				view.InitItemId( itemId );
			else
				Log.Error( "UIFactory for ClanMascotItemView returned null." );

			return view;
		}
	}
}
