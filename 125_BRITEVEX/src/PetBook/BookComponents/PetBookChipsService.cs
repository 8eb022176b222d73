/*
 * Fetches chips data for the keys the pages registered and passes it on through events.
 * PrepareChipsKeys appends keys, so keys build up across calls and duplicates are kept.
 * UpdateDataFromChips asks the chips service for raw data for those keys, then raises
 * OnGetChipsRawData, or ErrorOnUpdateChipsData when the reply or its Data is null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using SF.Common.Logging;
using XLog;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models.BookComponentConfigs;

namespace BRITEVEX.PetBook.BookComponents
{
	public class PetBookChipsService : BookComponentBase<ChipsServiceConfig>, IPetBookChipsService
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PetBookChipsService));
		
		private readonly IChipsService _chipsService;
		private readonly List<string> _chipsKeys = new List<string>();

		/// <summary>
		/// Both events start with an empty handler, so raising them with no subscribers does not
		/// hit a null delegate.
		/// </summary>
		public event Action<ChipsRawDataDto, bool> OnGetChipsRawData = (dto, b) => { };
		public event Action ErrorOnUpdateChipsData = () => { };

		public PetBookChipsService(IChipsService chipsService)
		{
			_chipsService = chipsService;
		}

		public void PrepareChipsKeys(string[] keys)
		{
			_chipsKeys.AddRange(keys);
		}

		public async Task<bool> UpdateDataFromChips(bool applyLater = false)
		{
			Log.Info(LogCategory.Feature, "Update chips data");

			// The keys are copied before the await, so keys added while the request is pending do
			// not change it.
			var keys = new List<string>(_chipsKeys);

			if (keys.Count == 0)
			{
				Log.Info(LogCategory.Feature, "Chips keys list empty.");
				// An empty key list counts as success and raises neither event.
				return true;
			}
			
			var chipsRawData = await _chipsService.GetRawData(keys.ToArray());
			if (chipsRawData == null || chipsRawData.Data == null)
			{
				Log.Error(LogCategory.Feature, "Can not get Chips data.");
				ErrorOnUpdateChipsData();
				return false;
			}

			OnGetChipsRawData(chipsRawData, applyLater);
			return true;
		}
	}
}
