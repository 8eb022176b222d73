/*
 * Fetches mascot info for a clan, then the text assets that the info's asset id refers to, and
 * reports success as a bool. It returns false on cancellation, on a null or Empty model, or when
 * no assets come back; this class keeps neither the model nor the assets.
 */
using Linq.Extras;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Common.Config;
using BRITEVEX.ClansMascot.Common.Model;
using BRITEVEX.ClansMascot.Common.Provider;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Command
{
	internal class UpdateClansMascotInfoCommand: IUpdateClansMascotInfoCommand
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(UpdateClansMascotInfoCommand));

		private readonly IMascotInfoProvider   _mascotInfoProvider;
		private readonly IMascotAssetsProvider _mascotAssetsProvider;


		public UpdateClansMascotInfoCommand (IMascotInfoProvider mascotInfoProvider,
		                                     IMascotAssetsProvider mascotAssetsProvider)
		{
			_mascotInfoProvider   = mascotInfoProvider;
			_mascotAssetsProvider = mascotAssetsProvider;
		}

		public async Task<bool> Execute (string clanId,
		                                 string cacheToken,
		                                 CancellationToken stopToken)
		{
			var model = await _mascotInfoProvider.GetMascotInfo (clanId, cacheToken, stopToken);
			if (stopToken.IsCancellationRequested)
				return false;
			
			// Empty is the sentinel model for unusable info and is treated the same as null.
			if (model == null || model == ClansMascotInfoModel.Empty)
			{
				Log.Error ($"UpdateClansMascotInfo failed. model == null || model == {nameof (ClansMascotInfoModel)}.{nameof (ClansMascotInfoModel.Empty)}");
				return false;
			}

			// Every header key in MainAssets is requested for the asset id taken from the model.
			var mascotAssets = ClansMascotAssetsConst.MainAssets;
			var assets = await _mascotAssetsProvider.GetTextAssets (model.AssetId, mascotAssets, stopToken);
			if (stopToken.IsCancellationRequested)
				return false;
			
			// Only a null or empty result fails; a result that lacks some of the requested keys
			// still counts as success.
			if (assets.IsNullOrEmpty ())
			{
				Log.Error ("UpdateClansMascotInfo failed. assets.IsNullOrEmpty");
				return false;
			}

			return true;
		}
	}
}
