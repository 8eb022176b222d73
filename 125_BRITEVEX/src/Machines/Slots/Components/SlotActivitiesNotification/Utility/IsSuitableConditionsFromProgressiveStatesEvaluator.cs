/*
 * Checks whether any progressive state in a spin response has a checkpoint accepted by a
 * caller-supplied win-type test. The bonus and minigame predicates each supply their own list of
 * win types.
 */
using System;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

public class IsSuitableConditionsFromProgressiveStatesEvaluator
{
    private readonly SpinResponseEx _nreSpinResponse;
    private readonly Func<NreCheckpoint, bool> _isSuitableWinType;

    public IsSuitableConditionsFromProgressiveStatesEvaluator(SpinResponseEx nreSpinResponse,
        Func<NreCheckpoint, bool> isSuitableWinType)
    {
        // Both arguments are required; either being null throws ArgumentNullException at
        // construction.
        if (nreSpinResponse == null || isSuitableWinType == null)
        {
            throw new ArgumentNullException();
        }

        _nreSpinResponse = nreSpinResponse;
        _isSuitableWinType = isSuitableWinType;
    }

    public bool Evaluate()
    {
        return IsSuitableConditionsFromProgressiveStates(_nreSpinResponse);
    }

    private bool IsSuitableConditionsFromProgressiveStates(SpinResponseEx nreSpinResponse)
    {
        // A null or empty ProgressiveStates list gives false, and so does a state with null or
        // empty checkpoints. Evaluate returns false rather than throwing.
        return nreSpinResponse.ProgressiveStates !=
               null && nreSpinResponse.ProgressiveStates.Any(IsAnySuitableCheckpoint);
    }

    private bool IsAnySuitableCheckpoint(NreProgressiveState nreProgressiveState)
    {
        return nreProgressiveState.checkpoints != null && nreProgressiveState.checkpoints.Any(_isSuitableWinType);
    }
}
