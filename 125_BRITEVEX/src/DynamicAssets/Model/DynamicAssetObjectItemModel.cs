/*
 * Object asset item that holds raw JSON text under the Object type; GetData returns that JSON
 * unparsed, and deserialization into the requested type is done by the object content provider.
 */
using System;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace BRITEVEX.DynamicAssets.Model
{
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public class DynamicAssetObjectItemModel : DynamicAssetItemModelBase
	{
		public readonly string ObjectJson;

		public DynamicAssetObjectItemModel(string name, string objectJson) : base(name, DynamicAssetsType.Object)
		{
			ObjectJson = objectJson;
		}

		#region Overrides of DynamicAssetItemModelBase

		public override string GetData()
		{
			return ObjectJson;
		}

		#endregion
	}
}
