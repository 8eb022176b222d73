using System;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Interfaces.Api;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Interfaces.Service;
using BRITEVEX.Clans.Arena.Model.Dto;
using BRITEVEX.EventBusExtensions.Commands;
using XLog;

namespace BRITEVEX.Clans.Arena.Service
{
	public class CompactClanService : ICompactClanService
	{
		private static readonly Logger Log =
			LogManager.Default.GetLogger(nameof(CompactClanService));

		private readonly IClansApi _clansApi;
		private readonly IExecutionStrategies _executionStrategies;
		private readonly IClanLogoService _logoService;
		private readonly GenericCommandProxy _commandProxy;
		private readonly IClansModelBuilder _modelBuilder;
		private readonly IClansService _clansService;
		private readonly IClanConfig _clanConfig;

		public CompactClanService(
			IClansApi clansApi,
			IExecutionStrategies executionStrategies,
			IClanLogoService logoService,
			GenericCommandProxy commandProxy,
			IClansModelBuilder modelBuilder,
			IClansService clansService,
			IClanConfig clanConfig
		)
		{
			_clansApi = clansApi;
			_executionStrategies = executionStrategies;
			_logoService = logoService;
			_commandProxy = commandProxy;
			_modelBuilder = modelBuilder;
			_clansService = clansService;
			_clanConfig = clanConfig;
		}

		public async Task<CompactClanModel> GetCompactClanModel(Size avatarSize)
		{
			Log.Debug(
				LogCategory.Application | LogCategory.Feature | LogCategory.Api,
				"Clans: get CompactClanDto data"
			);

			// The feature flag is checked first, so no API call is made while clans are disabled.
			if (!_clanConfig.IsFeatureClansEnabled)
			{
				Log.Info("GetCompactClanModel return ClanNotFound. Feature Clans(783) is disabled.");
				return CompactClanModel.ClanNotFound;
			}

			var result = await Exec
				.AsyncBlock(() => _clansApi.GetCompactClanInfo())
				.With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
				.Build();

			if (result == null)
			{
				Log.Error(
					LogCategory.Api | LogCategory.Feature,
					"Clans: can not get CompactClanDto data"
				);
				return CompactClanModel.WithError;
			}

			// A null or empty clan id is treated as not being in a clan, not as an error.
			if (string.IsNullOrEmpty(result.clanId))
				return CompactClanModel.ClanNotFound;

			// The logo task is held unawaited here and awaited only when the model is built.
			var logoModelList = _logoService.GetLogoModelList();

			var clanUserList = await _clansService.GetClanUserList(
				result.clanId,
				avatarSize
			);

			var model = _modelBuilder.BuildCompactClanModel(
				result,
				clanUserList.Users,
				await logoModelList
			);

			return model;
		}
	}
}
