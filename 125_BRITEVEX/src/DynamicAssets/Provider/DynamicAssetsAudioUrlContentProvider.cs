/*
 * Serves audio items requested as a string by returning their URL in an already completed task.
 * Nothing is loaded, and the token is ignored.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.Model;

#pragma warning disable

namespace BRITEVEX.DynamicAssets.Provider
{
	public class DynamicAssetsAudioUrlContentProvider : IDynamicAssetsContentProvider
	{
		#region Implementation of IDynamicAssetsContentProvider

		public bool CanProvide(Type objectType, DynamicAssetItemModelBase assetModel)
		{
			return assetModel is DynamicAssetAudioItemModel && objectType == typeof (string);
		}

		public Task<object> Provide(Type objectType, DynamicAssetItemModelBase assetModel, CancellationToken token)
		{
			return Task.FromResult<object>(assetModel.GetData());
		}

		#endregion
	}
}
