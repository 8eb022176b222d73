/*
 * Common shape of every asset item: a name for lookup within a pack, a type tag, and string data.
 */
using System;

namespace BRITEVEX.DynamicAssets.Model
{
	public abstract class DynamicAssetItemModelBase
	{
		public readonly string Name;
		public readonly DynamicAssetsType Type;

		protected DynamicAssetItemModelBase(string name, DynamicAssetsType type)
		{
			Name = name;
			Type = type;
		}

		public abstract string GetData();
	}
}
