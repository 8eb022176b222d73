/*
 * Walks an ordered array of clan-creation steps forward and backward, clamping at both ends by
 * handing back the step it was given. Steps are found with Array.IndexOf, so a step absent from
 * the array also comes back unchanged from both moves.
 */
using System;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Clans.Arena.Model
{
    public class ClanCreatingStepsModel
    {
        private readonly ClanCreatingStep[] _steps;

        public ClanCreatingStepsModel(ClanCreatingStep[] steps)
        {
            _steps = steps;
        }

        public ClanCreatingStep GetFirstStep()
        {
            return _steps[0];
        }

        public ClanCreatingStep GetLastStep()
        {
            return _steps[_steps.Length - 1];
        }

        public bool IsLastStep(ClanCreatingStep currentStep)
        {
            var index = Array.IndexOf(_steps, currentStep);
            // The index >= 0 test matters for an empty array: Length - 1 is then -1, the same
            // value IndexOf returns for a miss, so without it any step would count as last.
            return index >= 0 && index == _steps.Length - 1;
        }

        public ClanCreatingStep GetNextStep(ClanCreatingStep currentStep)
        {
            var index = Array.IndexOf(_steps, currentStep);
            if (index >= 0 && !IsLastStep(currentStep))
            {
                return _steps[index + 1];
            }
            
            return currentStep;
        }
        
        public ClanCreatingStep GetPreviousStep(ClanCreatingStep currentStep)
        {
            var index = Array.IndexOf(_steps, currentStep);
            // index > 0 covers both the first step (index 0) and a step not in the array (index
            // -1).
            if (index > 0)
            {
                return _steps[index - 1];
            }
            
            return currentStep;
        }

    }
}
