/*
 * Reads mega bonus settings from dynamic config once, in the constructor. LucyGiftPercent and
 * MainAssetId come from Get, while PrasBenefitPercent and FakeStatusPercents are optional TryGet
 * lookups. FakeStatusPercents is always a seven-entry array. A configured list is used only if
 * exactly seven of its elements are boxed ints, otherwise the default table is kept.
 */
using DynamicConfig;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.MegaBonus.Controller
{
	public class MegaBonusSettings
	{
		static readonly int[] DefaultFakeBonusPercentages = new[] { 10, 15, 20, 25, 30, 50, 100 };

		public readonly int LucyGiftPercent;
		public readonly int[] FakeStatusPercents;
		public readonly string MainAssetId;
		public readonly int PrasBenefitPercent;

		public MegaBonusSettings(IDynamicConfig dynamicConfig)
		{
			LucyGiftPercent = dynamicConfig.Get<int>($"megabonus:lucy_gift_percent");
			MainAssetId = dynamicConfig.Get<string>($"megabonus:main_asset_id");
			
			dynamicConfig.TryGet($"megabonus:pras_benefit_percent", out PrasBenefitPercent);
			FakeStatusPercents = DefaultFakeBonusPercentages;

			if (dynamicConfig.TryGet($"megabonus:fake_status_percents", out List<object> percents))
			{
				// OfType<int> drops any element that is not a boxed int, so a list holding other
				// numeric types can shrink below seven and fall back to the defaults.
				FakeStatusPercents = percents.OfType<int>().ToArray();
				if (FakeStatusPercents.Length != 7)
					FakeStatusPercents = DefaultFakeBonusPercentages;
			}
		}
	}
}
