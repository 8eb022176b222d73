/*
 * Child presenter that replays the item-received flow for one pending reward. On initialization it
 * fetches the reward's bundle through the bundle service. If no usable bundle comes back it
 * completes without showing anything. Otherwise it packs the Parameters, the bundle, the clan and
 * view context ids and its DisposeToken into a show-item context, awaits the show command, and
 * then completes.
 */
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Bundles.API;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.ShowItemReceived.Command;
using BRITEVEX.ClansMascot.ShowItemReceived.Context;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.ItemReceivedRestoring
{
	public class MascotItemRestoreToReceiveRouter : PresenterBase
	{
		private readonly Parameters _parameters;
		private readonly IMascotShowItemReceivedRootCommand _showItemReceivedCommand;
		private readonly IClansMascotCharacterContext _mascotContext;
		private readonly IBundlesService _bundlesService;
		private static readonly Logger Log = LogManager.Default.GetLogger( "MascotItemRestoreToReceiveRouter" );

		/// <summary>
		/// Immutable input for one reward, built by the restoring presenter. ItemsToPreHide lists
		/// the items belonging to rewards that have not been handled yet.
		/// </summary>
		public class Parameters
		{
			public string ChallengeId { get; }
			public string RewardId { get; }
			public bool IsFinalReward { get; }
			public string ItemId { get; }
			public string[] ItemsToPreHide { get; }
			public string BundleId { get; }

			public Parameters( string challengeId, string rewardId, bool isFinalReward, string itemId, string[] itemsToPreHide, string bundleId )
			{
				ChallengeId = challengeId;
				RewardId = rewardId;
				IsFinalReward = isFinalReward;
				ItemId = itemId;
				ItemsToPreHide = itemsToPreHide;
				BundleId = bundleId;
			}
		}

		public MascotItemRestoreToReceiveRouter( Parameters parameters, IMascotShowItemReceivedRootCommand showItemReceivedCommand, IClansMascotCharacterContext mascotContext, IBundlesService bundlesService )
		{
			_parameters = parameters;
			_showItemReceivedCommand = showItemReceivedCommand;
			_mascotContext = mascotContext;
			_bundlesService = bundlesService;
		}

		protected override async Task OnInitialize()
		{
			var bundle = await BuildBundle( _parameters.BundleId );
			// If the presenter was completed while the bundle request was pending, it stops here
			// and the show command is never started.
			if ( Completed )
				return;
			// Both null and the shared Empty instance count as no bundle. The reward is then
			// skipped and the presenter completes without running the show command.
			if ( bundle == null || bundle == Bundles.API.Model.BundleModel.Empty )
			{
				Complete();
				return;
			}

			var context = BuildShowItemContext( bundle );
			Log.Info( "Start showing flow for rewardId" + _parameters.RewardId );
			// Complete is reached only after the show command's task finishes.
			await _showItemReceivedCommand.Execute( context );
			Complete();
		}

		private IMascotShowItemReceivedContext BuildShowItemContext( Bundles.API.Model.BundleModel bundle )
		{
			return new MascotShowItemReceivedContext( _parameters.ChallengeId, _parameters.RewardId, _parameters.IsFinalReward, _parameters.ItemId, bundle, _parameters.ItemsToPreHide, _mascotContext.ClanId, DisposeToken, _mascotContext.ViewContextId );
		}

		private async Task<Bundles.API.Model.BundleModel> BuildBundle( string bundleId )
		{
			// Only the requested id is asked for, and the match is still picked by Id from the
			// returned list. If nothing matches, the result is null.
			var bundleModel = ( await _bundlesService.GetBundlesListWithCache( new[] { bundleId } ) ).FirstOrDefault( b => b.Id == bundleId );
			// A missing or empty bundle is logged but still returned; the caller then skips
			// the reward without showing the popup.
			if ( bundleModel == null || bundleModel == Bundles.API.Model.BundleModel.Empty )
				Log.Error( $"Can not build BundleModel for bundleId:{bundleId}. Skipping reward." );
			return bundleModel;
		}

		protected override void OnDispose()
		{
		}
	}
}
