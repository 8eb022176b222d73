/*
 * Turns hero DTOs from the service into hero game models and keeps only heroes whose feature is
 * enabled. Each model's availability, available time, cooldown flag and activatable flag are
 * derived from the DTO's state, cooldown and level.
 */
using System;
using System.Linq;
using SF.Common.Time;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.PuzzleCardGame.API.HeroGame.Model;
using BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Verification;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Service.Dto;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor
{
    internal class HeroGameModelBuilder : IHeroGameModelBuilder
    {
        private const string StateFrozen = "FROZEN";

        private readonly IDateTimeService _dateTimeService;
        private readonly IHeroGameFeatureVerificator _featureVerificator;

        public HeroGameModelBuilder(IDateTimeService dateTimeService,
                                    IHeroGameFeatureVerificator featureVerificator)
        {
            _dateTimeService = dateTimeService;
            _featureVerificator = featureVerificator;
        }

        public HeroGameInfoModel BuildHeroInfo(HeroInfoDto heroGameDto)
        {
            // Only an ActualityState exactly equal to FROZEN, case included, locks the hero; any
            // other value, null included, enables it.
            HeroAvailability availability = heroGameDto.ActualityState == StateFrozen ?
                HeroAvailability.Locked :
                HeroAvailability.Enabled;

            // Cooldown is in milliseconds from now; for example, a Cooldown of 60000 puts
            // availableAt one minute after the current UTC time, and 0 puts it at the current
            // time.
            DateTime availableAt = _dateTimeService.UtcNow() + TimeSpan.FromMilliseconds(heroGameDto.Cooldown);
            bool isInCooldown = IsInCooldown(heroGameDto, availability);
            bool isActivatable = IsActivatable(heroGameDto, availability);

            return new HeroGameInfoModel(
                heroGameDto.Id,
                heroGameDto.AlbumId,
                string.Empty,
                availability,
                availableAt,
                isActivatable,
                isInCooldown);
        }

        public HeroGameInfoModel[] BuildHeroesInfo(HeroInfoDto[] heroGamesDto)
        {
            // Null or empty input gives an empty array rather than null.
            if (heroGamesDto == null || !heroGamesDto.Any())
                return new HeroGameInfoModel[0];

            var allHeroes = heroGamesDto.Select(BuildHeroInfo).ToArray();

            return FilterEnabledHeroGames(allHeroes);
        }

        private bool IsInCooldown(HeroInfoDto heroGameDto, HeroAvailability availability)
        {
            return heroGameDto.Cooldown > 0 && availability == HeroAvailability.Enabled;
        }

        private bool IsActivatable(HeroInfoDto heroGameDto, HeroAvailability availability)
        {
            // For example, level 2 with cooldown 0 and a state other than FROZEN is activatable
            // and not in cooldown; the same hero with cooldown 5000 is in cooldown and not
            // activatable; a frozen hero is neither.
            return heroGameDto.Level > 0 && heroGameDto.Cooldown <= 0 && availability == HeroAvailability.Enabled;
        }

        private HeroGameInfoModel[] FilterEnabledHeroGames(HeroGameInfoModel[] allHeroes)
        {
            return allHeroes
                .Where(x => _featureVerificator.VerifyFeatureHeroGameEnable(x.Id))
                .ToArray();
        }
    }
}
