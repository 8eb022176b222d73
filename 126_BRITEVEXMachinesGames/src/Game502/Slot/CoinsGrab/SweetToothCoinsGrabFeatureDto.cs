/*
 * Coins grab event data for Sweet Tooth. It keeps the base coins grab fields and, because it
 * implements IShowPopupEventInfo, it can be handed to popups; SweetToothCGWelcomePopup reads its
 * WinAmount. The first eight constructor arguments go to the base unchanged, and average bet,
 * total multiplier and total chips progress are stored in public mutable fields.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab
{
    public class SweetToothCoinsGrabFeatureDto : CoinsGrabFeatureDto, IShowPopupEventInfo
    {
        public double AverageBet;
        public int TotalMultiplier;
        public int TotalChipsProgress;
        public SweetToothCoinsGrabFeatureDto(double winAmount, IReadOnlyList<ReelLinePositionIconInfo> animationIcons,
                                             IReadOnlyDictionary<int, ScatterBucksWinInfos> positionWins,
                                             double grandJackpotWinAmount, bool isRespinFeatureFinish, bool isCashLink,
                                             double delayedJackpotWinAmount, double blastWinAmount, double averageBet,int totalMultiplier, int totalChipsProgress)
            : base(winAmount, animationIcons, positionWins, grandJackpotWinAmount, isRespinFeatureFinish, isCashLink, delayedJackpotWinAmount, blastWinAmount)
        {
            AverageBet = averageBet;
            TotalMultiplier = totalMultiplier;
            TotalChipsProgress = totalChipsProgress;
        }
    }  
}
