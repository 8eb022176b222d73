/*
 * Serves image items requested as a Stream by passing the item's URL to the WebImageLoader queue
 * and returning the stream it yields directly, without copying it.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Network;
using BRITEVEX.DynamicAssets.Model;

#pragma warning disable

namespace BRITEVEX.DynamicAssets.Provider
{
	public class DynamicAssetsImageStreamContentProvider : IDynamicAssetsContentProvider
	{
		private readonly WebImageLoader _webImageLoader;

		public DynamicAssetsImageStreamContentProvider(WebImageLoader webImageLoader)
		{
			_webImageLoader = webImageLoader;
		}

		#region Implementation of IDynamicAssetsContentProvider

		public bool CanProvide(Type objectType, DynamicAssetItemModelBase assetModel)
		{
			return assetModel is DynamicAssetImageItemModel && objectType == typeof (Stream);
		}

		public async Task<object> Provide(Type objectType, DynamicAssetItemModelBase assetModel, CancellationToken token)
		{
			// The token goes to the loader, and the loader's result is returned boxed as object.
			return await _webImageLoader.LoadInQueue(assetModel.GetData(), token);
		}

		#endregion
	}
}
