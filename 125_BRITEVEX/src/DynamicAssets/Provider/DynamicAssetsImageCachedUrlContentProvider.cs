/*
 * Serves image items requested as a string by logging the name and URL and then returning that URL
 * in a completed task. No download happens in this provider.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.Model;
using XLog;

#pragma warning disable

namespace BRITEVEX.DynamicAssets.Provider
{
	public class DynamicAssetsImageCachedUrlContentProvider : IDynamicAssetsContentProvider
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DynamicAssetsImageCachedUrlContentProvider));

		#region Implementation of IDynamicAssetsContentProvider

		public bool CanProvide(Type objectType, DynamicAssetItemModelBase assetModel)
		{
			// Requests for other types go to other registered providers, such as the stream-based
			// image provider.
			return assetModel is DynamicAssetImageItemModel && objectType == typeof (string);
		}

		public Task<object> Provide(Type objectType, DynamicAssetItemModelBase assetModel, CancellationToken token)
		{
			Log.Info("Start cache image asset for " + assetModel.Name + " from " + assetModel.GetData());
			return Task.FromResult<object>(assetModel.GetData());
		}

		#endregion
	}
}
