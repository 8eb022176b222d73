/*
 * Maps each supported level-map reward SKU to one gift customizer instance. The instances are
 * built once in the constructor and handed out on request, so all callers share the same
 * customizer for a given SKU.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.LevelMap.SurpriseGift.Contract;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.SurpriseGift.Customizer;

namespace BRITEVEX.LevelMap.SurpriseGift
{
	public class LevelMapGiftCustomizerFactory : ILevelMapGiftCustomizerFactory
	{
		private readonly Dictionary<LevelMapSkuId, ILevelMapGiftCustomizer> _customizersMap;
		
		public LevelMapGiftCustomizerFactory()
		{
			_customizersMap = new Dictionary<LevelMapSkuId, ILevelMapGiftCustomizer>
			{
				{LevelMapSkuId.Coins, new LevelMapCoinsGiftCustomizer()},
				{LevelMapSkuId.Gems, new LevelMapGemsGiftCustomizer()},
				{LevelMapSkuId.StarDice, new LevelMapStarDiceGiftCustomizer()},
				{LevelMapSkuId.SlotoCards, new LevelMapEvteriaCardsGiftCustomizer()},
				{LevelMapSkuId.Promo, new LevelMapTurboBusterGiftCustomizer()},
			};
		}

		public ILevelMapGiftCustomizer GetGiftCustomizer(LevelMapSkuId skuId)
		{
			// Any SKU without an entry throws NotSupportedException instead of returning null.
			if (_customizersMap.TryGetValue(skuId, out var customizer))
				return customizer;
			throw new NotSupportedException(string.Format("THERE ISN'T appropriate customizer for SkuId \"{0}\".", skuId));
		}
	}
}
