/*
 * Pairs CanProvide, which checks a Type against an asset model, with Provide, which returns the
 * content asynchronously as object, so callers cast it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.Model;

namespace BRITEVEX.DynamicAssets.Provider
{
	public interface IDynamicAssetsContentProvider
	{
		bool CanProvide(Type objectType, DynamicAssetItemModelBase assetModel);
		Task<object> Provide(Type objectType, DynamicAssetItemModelBase assetModel, CancellationToken token);
	}
}
