/*
 * Calls the loot box API with two exception strategies wrapped around each call. One strategy is
 * for NoResponseException and the other for BadResponseException, and Exec builds them into a
 * single awaited task. The list call's result is copied into a LootBoxesInfoDto. The open call's
 * result is passed through as it is.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.LootBox.API;
using BRITEVEX.LootBox.Contracts;

namespace BRITEVEX.LootBox.Service
{
	public class LootBoxService : ILootBoxService
	{
		private readonly ILootBoxApi _api;
		private readonly IExecutionStrategies _executionStrategies;

		public LootBoxService(ILootBoxApi api, IExecutionStrategies executionStrategies)
		{
			_api = api;
			_executionStrategies = executionStrategies;
		}

		public async Task<LootBoxesInfoDto> GetLootBoxesGuid(string featureKey)
		{
			var guids = await Exec
				.AsyncBlock(() => _api.GetLootBoxesGuid(featureKey))
				.With(func => _executionStrategies.ReturnOnException<NoResponseException, IReadOnlyList<LootBoxInfoDto>>(func))
				.With(func => _executionStrategies.ReturnOnException<BadResponseException, IReadOnlyList<LootBoxInfoDto>>(func))
				.Build();

			// A null result goes back to the bus caller as null, not as a LootBoxesInfoDto with an
			// empty BoxesInfo.
			if (guids == null)
				return null;

			return new LootBoxesInfoDto()
			{
				BoxesInfo = guids.ToArray()
			};
		}

		public async Task<LootBoxContentDto> OpenLootBox(LootBoxInfoDto lootBoxInfo)
		{
			// Only the box's Guid is sent and its Type is ignored; lootBoxInfo must be non-null,
			// because the block reads it when it runs.
			return await Exec
				.AsyncBlock(() => _api.OpenLootBox(lootBoxInfo.Guid))
				.With(func => _executionStrategies.ReturnOnException<NoResponseException, LootBoxContentDto>(func))
				.With(func => _executionStrategies.ReturnOnException<BadResponseException, LootBoxContentDto>(func))
				.Build();			
	}
	}
}
