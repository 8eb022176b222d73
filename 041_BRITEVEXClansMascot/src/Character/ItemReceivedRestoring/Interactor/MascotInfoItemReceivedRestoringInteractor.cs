/*
 * Maps challenge milestones to mascot item ids using the current clan's mascot info model from
 * storage. GetItemsForMilestones collects each milestone's base item plus that item's paired item,
 * drops duplicates and returns an array. GetBaseItemForMilestone returns a single base item.
 * InfoModel fetches the model again on every access, using the context's ClanId at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Common.Model;
using BRITEVEX.ClansMascot.Common.Storage;
using XLog;

namespace BRITEVEX.ClansMascot.Character.ItemReceivedRestoring.Interactor
{
	public class MascotInfoItemReceivedRestoringInteractor : IMascotInfoItemReceivedRestoringInteractor
	{
		private readonly IClansMascotStorage _mascotStorage;
		private readonly IClansMascotCharacterContext _mascotContext;
		private static readonly Logger Log = LogManager.Default.GetLogger( "MascotInfoItemReceivedRestoringInteractor" );

		public MascotInfoItemReceivedRestoringInteractor( IClansMascotStorage mascotStorage, IClansMascotCharacterContext mascotContext )
		{
			_mascotStorage = mascotStorage;
			_mascotContext = mascotContext;
		}

		public string[] GetItemsForMilestones( int[] milestoneIdList )
		{
			var itemsList = new List<string>();
			foreach ( var milestoneId in milestoneIdList )
			{
				// A milestone with no base item is logged and skipped, and its paired item is
				// never looked up.
				var infoModel = InfoModel;
				var baseItem = infoModel.GetBaseItemForMilestone( milestoneId );
				if ( string.IsNullOrEmpty( baseItem ) )
				{
					Log.Warn( $"Base item for milestoneId{milestoneId}. IsNullOrEmpty" );
					continue;
				}

				itemsList.Add( baseItem );
				var pairedItem = infoModel.GetPairedItemId( baseItem );
				if ( !string.IsNullOrEmpty( pairedItem ) )
					itemsList.Add( pairedItem );
			}

			// Distinct keeps first-seen order. For example, milestones [3, 5] that map to A
			// (paired with B) and to B (no pair) give [A, B].
			return itemsList.Distinct().ToArray();
		}

		public string GetBaseItemForMilestone( int milestoneId )
		{
			return InfoModel.GetBaseItemForMilestone( milestoneId );
		}

		private ClansMascotInfoModel InfoModel => _mascotStorage.GetClansMascotInfoModel( _mascotContext.ClanId );
	}
}
