/*
 * Serves video items as a Stream downloaded from the item's URL through the web loader. Each
 * download runs inside this instance's TaskQueuer, constructed with 1, on top of the loader's own
 * queue, and the loader's result is returned as produced.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using JetBrains.Annotations;
using SF.Common.Network;
using BRITEVEX.DynamicAssets.Model;
using XLog;

namespace BRITEVEX.DynamicAssets.Provider
{
	/// <summary>
	///     Provider that used to cache and return asset<br />
	///     Asset type: VIDEO<br />
	///     Returned type: <c>System.IO.Stream</c>
	/// </summary>
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public class DynamicAssetsVideoStreamContentProvider : IDynamicAssetsContentProvider
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DynamicAssetsVideoStreamContentProvider));
		/// <summary>
		/// Per-instance queue, so separately resolved provider instances do not share it.
		/// </summary>
		private readonly TaskQueuer _queuer = new TaskQueuer(1);
		private readonly IWebLoader _webLoader;

		public DynamicAssetsVideoStreamContentProvider(IWebLoader webLoader)
		{
			_webLoader = webLoader;
		}

		#region Implementation of IDynamicAssetsContentProvider

		public bool CanProvide(Type objectType, DynamicAssetItemModelBase assetModel)
		{
			return assetModel is DynamicAssetVideoItemModel && objectType == typeof (Stream);
		}

		public async Task<object> Provide(Type objectType, DynamicAssetItemModelBase assetModel, CancellationToken token)
		{
			Log.Info("Start load asset for " + assetModel.Name + " from " + assetModel.GetData());
			// The token is passed both to the outer queue and to the inner load.
			return await _queuer.PerformInQueue(() => _webLoader.LoadInQueue(assetModel.GetData(), token), token);
		}

		#endregion
	}
}
