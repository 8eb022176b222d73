/*
 * Turns server hero DTOs into the API models HeroGameInfo and ExternalGameInfo. Availability,
 * cooldown and activatability are derived from the DTO and the current UTC time. The hero list is
 * then cut down to the games the verificator accepts. Missing nested power data yields null or
 * empty strings instead of exceptions.
 */
using System;
using System.Linq;
using SF.Common.Time;
using BRITEVEX.HeroGameCore.Api;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Common.Configuration;
using BRITEVEX.HeroGameCore.Common.Service.Dto;
using XLog;

namespace BRITEVEX.HeroGameCore.Common.ModelBuilder
{
    internal class HeroGameModelBuilder : IHeroGameModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("HeroGameModelBuilder");

        private const string StateFrozen = "FROZEN";
        private readonly IDateTimeService _dateTimeService;
        private readonly IHeroGameVerificator _heroGameVerificator;

        public HeroGameModelBuilder(IDateTimeService dateTimeService, IHeroGameVerificator featureVerificator)
        {
            _dateTimeService = dateTimeService;
            _heroGameVerificator = featureVerificator;
        }

        public ExternalGameInfo BuildExternalGameInfo(int heroId, HeroesDto heroesDto)
        {
            // Looks the hero up by id in the response; a hero without activation data gives null
            // rather than a partial game info.
            var heroInfo = heroesDto.Heroes.FirstOrDefault(x => x.Id == heroId);

            if (heroInfo?.Power?.powerUpActivationData == null)
            {
                return null;
            }

            // Client info may itself be null when the activation client info or the configuration
            // is missing; the game info is still built with it.
            var externalGameClientInfo = BuildClientInfo(heroInfo.Power);

            return new ExternalGameInfo(
                heroInfo.Power.powerUpActivationData.gameUid,
                heroInfo.Power.configuration?.gameType ?? string.Empty,
                externalGameClientInfo);
        }

        public HeroGameInfo BuildHeroInfo(HeroInfoDto heroGameDto)
        {
            // Only the exact state string FROZEN freezes a hero; any other value, including null,
            // counts as available.
            var availability = heroGameDto.ActualityState == StateFrozen ? HeroAvailability.Frozen : HeroAvailability.Available;

            // Cooldown is taken as milliseconds remaining. For example, 90000 at 12:00:00 UTC
            // gives an end time of 12:01:30, while zero or negative values give now or a time in
            // the past.
            var cooldownTime = _dateTimeService.UtcNow() + TimeSpan.FromMilliseconds(heroGameDto.Cooldown);
            var isInCooldown = IsInCooldown(heroGameDto, availability);
            // Example: Level 2, Cooldown 0 and available gives activatable and not in cooldown;
            // Cooldown 5000 flips both flags; Frozen clears both.
            var isActivatable = IsActivatable(heroGameDto, availability);
            var gameType = heroGameDto.Power?.configuration?.gameType ?? string.Empty;

            return new HeroGameInfo(heroGameDto.Id, heroGameDto.AlbumId, gameType, availability, cooldownTime, isActivatable, isInCooldown);
        }

        public HeroGameInfo[] BuildHeroesInfo(HeroInfoDto[] heroGamesDto)
        {
            // Null or empty input logs a warning and returns an empty array, so callers get no
            // null from here.
            if (heroGamesDto == null || !heroGamesDto.Any())
            {
                Log.Warn("Missing heroes");
                return new HeroGameInfo[] { };
            }

            // Every DTO is mapped first, then heroes whose id has no enabled registered config are
            // dropped.
            var allHeroes = heroGamesDto.Select(BuildHeroInfo).ToArray();
            return FilterEnabledHeroGames(allHeroes);
        }

        private bool IsInCooldown(HeroInfoDto heroGameDto, HeroAvailability availability)
        {
            return heroGameDto.Cooldown > 0
                   && availability == HeroAvailability.Available;
        }

        private bool IsActivatable(HeroInfoDto heroGameDto, HeroAvailability availability)
        {
            return heroGameDto.Level > 0
                   && heroGameDto.Cooldown <= 0
                   && availability == HeroAvailability.Available;
        }

        private HeroGameInfo[] FilterEnabledHeroGames(HeroGameInfo[] allHeroes)
        {
            return allHeroes.Where(x => _heroGameVerificator.VerifyHeroGame(x.Id)).ToArray();
        }

        private ExternalGameClientInfo BuildClientInfo(HeroPowerDto heroPowerDto)
        {
            if (heroPowerDto?.powerUpActivationData?.clientInfo == null
                || heroPowerDto?.configuration == null)
            {
                return null;
            }

            var clientInfo = heroPowerDto.powerUpActivationData.clientInfo;

            ExternalGameSpecialLevel[] specialLevels = null;
            // specialLevels stays null, not empty, when the server sends none.
            if (heroPowerDto.powerUpActivationData.clientInfo.specialLevels != null)
            {
                specialLevels = clientInfo.specialLevels.Select(x => new ExternalGameSpecialLevel(x.level, x.type)).ToArray();
            }

            string gameType = heroPowerDto.configuration.gameType ?? string.Empty;
            string assetKey = heroPowerDto.configuration.assetKey ?? string.Empty;

            return new ExternalGameClientInfo(clientInfo.configLabel, gameType, assetKey,
                clientInfo.maxCoinsReward, clientInfo.premiumLevelMaxId, clientInfo.freemiumLevelMaxId, specialLevels);
        }
    }
}
