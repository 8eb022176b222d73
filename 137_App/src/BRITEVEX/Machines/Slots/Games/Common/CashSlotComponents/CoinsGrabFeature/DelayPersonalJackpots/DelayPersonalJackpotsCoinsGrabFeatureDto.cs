// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots.DelayPersonalJackpotsCoinsGrabFeatureDto
// is used here but not held by this program: the coin-grab feature's DTO (its win, icons, position wins, jackpots) with the
// personal jackpots whose popups wait until the coin grab has been shown.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots
{
    public class DelayPersonalJackpotsCoinsGrabFeatureDto : CoinsGrabFeatureDto
    {
        public DelayPersonalJackpotsCoinsGrabFeatureDto(double winAmount, IReadOnlyList<ReelLinePositionIconInfo> animationIcons,
            IReadOnlyDictionary<int, ScatterBucksWinInfos> positionWins, double grandJackpotWinAmount, bool isRespinFeatureFinish,
            bool isCashLink, double delayedJackpotWinAmount, List<PersonalJackpotShowPopupEventInfo> personalJackpotInfos)
            : base(winAmount, animationIcons, positionWins, grandJackpotWinAmount, isRespinFeatureFinish, isCashLink, delayedJackpotWinAmount, 0)
        {
            PersonalJackpotInfos = personalJackpotInfos;
        }

        public List<PersonalJackpotShowPopupEventInfo> PersonalJackpotInfos { get; }
    }
}
