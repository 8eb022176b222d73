/*
 * Serves text items either as their raw string or as a UTF-8 encoded MemoryStream of that text.
 * CanProvide accepts every text item whatever type is requested, so any other type reaches Provide
 * and throws NotSupportedException.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using BRITEVEX.DynamicAssets.Model;

namespace BRITEVEX.DynamicAssets.Provider
{
	/// <summary>
	///     Provider that used to cache and return asset<br />
	///     Asset type: TEXT<br />
	///     Returned type: <c>string</c><br />
	///     or<br />
	///     Returned type: <c>System.IO.Stream</c>
	/// </summary>
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public class DynamicAssetsTextContentProvider : IDynamicAssetsContentProvider
	{
		#region Implementation of IDynamicAssetsContentProvider

		public bool CanProvide(Type objectType, DynamicAssetItemModelBase assetModel)
		{
			return assetModel is DynamicAssetTextItemModel;
		}

		public Task<object> Provide(Type objectType, DynamicAssetItemModelBase assetModel, CancellationToken token)
		{
			if (objectType == typeof (string))
			{
				return Task.FromResult<object>(assetModel.GetData());
			}
			if (objectType == typeof (Stream))
			{
				// Null text becomes a zero-length MemoryStream instead of throwing.
				return Task.FromResult<object>(new MemoryStream(Encoding.UTF8.GetBytes(assetModel.GetData() ?? string.Empty)));
			}

			throw new NotSupportedException();
		}

		#endregion
	}
}
