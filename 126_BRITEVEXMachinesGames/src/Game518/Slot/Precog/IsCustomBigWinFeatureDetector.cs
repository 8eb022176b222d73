/*
 * Flags a response as a big win when its win amount reaches the total bet times the multiplier
 * passed to the constructor.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game518.Slot.Precog;

public class IsCustomBigWinFeatureDetector : FeatureDetectorBase
{
    private readonly double _multiplier;

    public IsCustomBigWinFeatureDetector(double multiplier)
    {
        _multiplier = multiplier;
    }

    protected override bool CustomDetect(IResponseFeatureContext featureContext)
    {
        double multiplierBet = featureContext.CurrentResponse.Bet.TotalBet * _multiplier;
        
        // The test is inclusive: a bet of 10 with multiplier 5 gives 50, and a win of exactly 50
        // counts.
        return featureContext.CurrentResponse.WinAmount >= multiplierBet;
    }
}
