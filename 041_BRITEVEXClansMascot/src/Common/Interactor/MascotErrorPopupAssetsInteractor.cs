/*
 * Loads the remote asset bundle that the mascot error popup needs and logs an error when it cannot
 * be loaded.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Interactor
{
	public class MascotErrorPopupAssetsInteractor: IMascotErrorPopupAssetsInteractor
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MascotErrorPopupAssetsInteractor));

		private readonly IRemoteAssetsHandler _assetsHandler;

		public MascotErrorPopupAssetsInteractor(IRemoteAssetsHandler assetsHandler)
		{
			_assetsHandler = assetsHandler;
		}

		public async Task<bool> LoadAssets(CancellationToken stopToken)
		{
			// Waits for the request to finish and passes its boolean straight back, where false
			// means the popup's assets are unavailable.
			var requestResult = await _assetsHandler.RequestAndWait("clans_mascot_error_popup", stopToken);
			if (!requestResult)
				Log.Error ("Assets for Mascot Error popup can not be loaded");
			
			return requestResult;
		}
	}
}
