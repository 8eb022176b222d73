/*
 * Serves video items requested as a string by returning their URL in a completed task. Nothing is
 * loaded and the token is ignored, so Stream requests are left to the stream provider.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.Model;

#pragma warning disable

namespace BRITEVEX.DynamicAssets.Provider
{
	public class DynamicAssetsVideoUrlContentProvider : IDynamicAssetsContentProvider
	{
		#region Implementation of IDynamicAssetsContentProvider

		public bool CanProvide(Type objectType, DynamicAssetItemModelBase assetModel)
		{
			return assetModel is DynamicAssetVideoItemModel && objectType == typeof (string);
		}

		public Task<object> Provide(Type objectType, DynamicAssetItemModelBase assetModel, CancellationToken token)
		{
			return Task.FromResult<object>(assetModel.GetData());
		}

		#endregion
	}
}
