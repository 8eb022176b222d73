// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots.DelayPersonalJackpotsCoinsGrabDataBuilder
// is used here but not held by this program: the coin-grab data builder (its win, icons, position wins and jackpots as the
// coin-grab builder counts them) whose DTO also carries the personal jackpots whose popups wait until the coin grab has
// been shown (none by itself: the machines that have them give their own, 493 and 520 build on it), with the machine's
// personal jackpot keys by machine id and the machine's id.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots
{
    public partial class DelayPersonalJackpotsCoinsGrabDataBuilder : CoinsGrabFeatureDataBuilder
    {
        public DelayPersonalJackpotsCoinsGrabDataBuilder(Dictionary<int, int> iconIndexesJackpots, Dictionary<int, PersonalJackpotKeysDto> config)
            : base(iconIndexesJackpots)
        {
            Config = config;
        }

        /// <summary>The machine's personal jackpot keys, by machine id.</summary>
        protected Dictionary<int, PersonalJackpotKeysDto> Config { get; }

        /// <summary>The machine's id (its entry in Config).</summary>
        public virtual int GameId { get; set; }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var dto = (CoinsGrabFeatureDto)base.CustomCalculateModelDto(featureContext);
            return new DelayPersonalJackpotsCoinsGrabFeatureDto(dto.WinAmount, dto.AnimationIcons, dto.PositionWins, dto.GrandJackpotWinAmount,
                dto.IsRespinFeatureFinish, dto.IsCashLink, dto.DelayedJackpotWinAmount, new List<PersonalJackpotShowPopupEventInfo>());
        }
    }
}
