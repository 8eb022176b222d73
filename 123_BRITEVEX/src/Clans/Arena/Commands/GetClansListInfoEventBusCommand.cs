/*
 * Answers an event bus request for basic info about a list of clans. The argument and the clans
 * feature flag are validated first, and an empty id list short-circuits to an empty result.
 * Otherwise the clans service is queried, its empty and error sentinel results become an empty
 * list, and any other result is mapped clan by clan into simple DTOs with id, name and three logo
 * URLs.
 */
using System;
using System.Threading.Tasks;
using EventBus.Events.Data;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.EventBusExtensions.RequestCommands;
using XLog;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class GetClansListInfoEventBusCommand : IEventBusRequestCommand<ClansListInfoRequestArg, ClansListInfoResponseDto>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GetClansListInfoEventBusCommand");

        private readonly IClansService _clansService;
        private readonly IClanConfig _clanConfig;

        public GetClansListInfoEventBusCommand(IClansService clansService, IClanConfig clanConfig)
        {
            _clansService = clansService;
            _clanConfig = clanConfig;
        }

        /// <summary>
        /// Invalid input throws, while "nothing to report" cases return a response whose ClansList
        /// is an empty array rather than null.
        /// </summary>
        public async Task<ClansListInfoResponseDto> Execute(ClansListInfoRequestArg arg, System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            // A null argument and a null ClanIds array are both rejected here, before the feature
            // flag is looked at.
            if (arg?.ClanIds == null)
            {
                throw new ArgumentException("Can not get Clans list info. Argument is null");
            }

            if (!_clanConfig.IsFeatureClansEnabled)
            {
                throw new InvalidOperationException("Can not get Clans list info. Clans feature is disabled");
            }

            // An empty id array is logged and answered without calling the service.
            if (arg.ClanIds.Length == 0)
            {
                Log.Error("Can not get GetClansListInfo, because argument ClanIds is empty array");
                return new ClansListInfoResponseDto {ClansList = Array.Empty<ClanSimpleInfoDto>()};
            }

            ClanListModel clansInfos = await _clansService.GetClanInfoList(arg.ClanIds);

            // The service signals "no clans" and "request failed" with two shared model values;
            // both are reported to the caller the same way, as an empty list, and only the log
            // tells them apart.
            if (clansInfos == ClanListModel.Empty || clansInfos == ClanListModel.WithError)
            {
                Log.Error($"Clan Service GetClanInfoList response isEmpty:{clansInfos == ClanListModel.Empty}. " +
                          $"IsWithError:{clansInfos == ClanListModel.WithError}");
                return new ClansListInfoResponseDto {ClansList = Array.Empty<ClanSimpleInfoDto>()};
            }

            return BuildResult(clansInfos);
        }

        /// <summary>
        /// Keeps the service's clan order and expects every clan to carry a Logo, since its three
        /// URLs are read directly.
        /// </summary>
        private static ClansListInfoResponseDto BuildResult(ClanListModel clansInfos)
        {
            // Pre-sized to the clan count, so the list never grows while filling.
            var clansList = new System.Collections.Generic.List<ClanSimpleInfoDto>(clansInfos.Clans.Length);

            foreach (var clan in clansInfos.Clans)
            {
                var clanInfoDto = new ClanSimpleInfoDto
                {
                    ClanId = clan.Id,
                    ClanName = clan.Name,
                    ClanInfoLogo = new ClanSimpleInfoLogoDto
                    {
                        BigLogoUrl = clan.Logo.BigLogoUrl,
                        MediumLogoUrl = clan.Logo.MediumLogoUrl,
                        SmallLogoUrl = clan.Logo.SmallLogoUrl
                    }
                };

                clansList.Add(clanInfoDto);
            }

            return new ClansListInfoResponseDto {ClansList = clansList.ToArray()};
        }
    }
}
