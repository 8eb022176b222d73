using System;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using BRITEVEX.DynamicAssets.Model;
using XLog;

namespace BRITEVEX.DynamicAssets.Provider
{
	/// <summary>
	///     Provider that used to cache and return asset<br />
	///     Asset type: OBJECT<br />
	///     Returned type: <c>T</c><br />
	///     T can be any type supported Json deserializer(<see cref="JsonConvert.DeserializeObject(string, Type)" />).
	/// </summary>
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public class DynamicAssetsObjectContentProvider : IDynamicAssetsContentProvider
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DynamicAssetsObjectContentProvider));

		#region Implementation of IDynamicAssetsContentProvider

		/// <summary>
		/// Accepts any requested type for object items. Conversion is left to JSON deserialization
		/// of the item's data.
		/// </summary>
		public bool CanProvide(Type objectType, DynamicAssetItemModelBase assetModel)
		{
			return assetModel is DynamicAssetObjectItemModel;
		}

		/// <summary>
		/// Deserializes the stored JSON into objectType. Malformed JSON is logged and yields a
		/// completed task with null, not a fault. Exceptions other than JsonException still
		/// propagate.
		/// </summary>
		public Task<object> Provide(Type objectType, DynamicAssetItemModelBase assetModel, CancellationToken token)
		{
			try
			{
				return Task.FromResult(JsonConvert.DeserializeObject(assetModel.GetData(), objectType));
			}
			catch (JsonException ex)
			{
				Log.Error($"Can`t parse JSON string. {assetModel.GetData()}", ex);
				return Task.FromResult<object>(null);
			}
		}

		#endregion
	}
}
