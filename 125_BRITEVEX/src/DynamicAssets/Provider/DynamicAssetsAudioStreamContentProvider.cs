/*
 * Provides an audio asset as a Stream. It handles only Stream requests for audio items: it queues
 * a download of the item's URL through the web loader, copies the whole response into a new
 * MemoryStream and returns that copy, so the result does not depend on the network response
 * staying open.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SF.Common.Network;
using BRITEVEX.DynamicAssets.Model;
using XLog;

namespace BRITEVEX.DynamicAssets.Provider
{
	/// <summary>
	///     Provider that used to cache and return asset<br />
	///     Asset type: AUDIO<br />
	///     Returned type: <c>System.IO.Stream</c>
	/// </summary>
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public class DynamicAssetsAudioStreamContentProvider : IDynamicAssetsContentProvider
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DynamicAssetsVideoStreamContentProvider));
		private readonly IWebLoader _webLoader;

		public DynamicAssetsAudioStreamContentProvider(IWebLoader webLoader)
		{
			_webLoader = webLoader;
		}

		#region Implementation of IDynamicAssetsContentProvider

		public bool CanProvide(Type objectType, DynamicAssetItemModelBase assetModel)
		{
			return assetModel is DynamicAssetAudioItemModel && objectType == typeof (Stream);
		}

		public async Task<object> Provide(Type objectType, DynamicAssetItemModelBase assetModel, CancellationToken token)
		{
			Log.Info("Start load asset for " + assetModel.Name + " from " + assetModel.GetData());
			var responseStream = await _webLoader.LoadInQueue(assetModel.GetData(), token);
			// This buffer is the returned result, so the caller becomes responsible for disposing
			// it.
			var contentStream = new MemoryStream();
			try
			{
				await responseStream.CopyToAsync(contentStream);
			}
			finally
			{
				// The response stream is disposed whether or not the copy succeeds.
				responseStream.Dispose();
			}
			return contentStream;
		}

		#endregion
	}
}
