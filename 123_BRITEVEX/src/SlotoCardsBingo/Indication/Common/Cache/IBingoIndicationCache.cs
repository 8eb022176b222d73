/*
 * Holds one cached indication DTO together with its cached time and expiration time. Cache sets
 * all three values in a single call, and Clear empties the cache.
 */
using BRITEVEX.SlotoCardsBingo.Indication.Common.Service.Dto;
using System;

namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Cache
{
	public interface IBingoIndicationCache
	{
		BingoIndicationDto BingoIndicationDto { get; }
		DateTime CachedTime { get; }
        DateTime ExpirationTime { get; }
        void Cache(BingoIndicationDto indicationDto, DateTime cachedTime, DateTime expirationTime);
        void Clear();
	}
}
