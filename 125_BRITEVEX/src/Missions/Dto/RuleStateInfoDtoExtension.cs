/*
 * Sums currentValue over every goal entry of a rule state, e.g. entries of 2.5 and 4 give 6.5.
 */
using Core.Utils;

namespace BRITEVEX.Missions.Dto
{
    public static class RuleStateInfoDtoExtension
    {
        public static double CurrentProgress(this RuleStateInfoDto ruleStateInfoDto)
        {
            double currentProgress = 0.0;

            // A null state or a null entries array gives 0 instead of throwing.
            if (!(ruleStateInfoDto?.entries is null))
            {
                for (int i = 0; i < ruleStateInfoDto.entries.Length; i++)
                {
                    currentProgress += ruleStateInfoDto.entries[i].currentValue;
                }
            }

            return currentProgress;
        }


    }
}
