/*
 * Writes multiplier icons onto the view reels from a trigger in the spin response. It looks for a
 * trigger of type MULTIPLIER_REPLACEMENT on VIEW_REELS with the FtTournGame7 win type. For each
 * multiplier whose value is a key of the replacement map, it writes the mapped icon at that
 * multiplier's position, but only when the position lies on the game field currently shown. It
 * returns true if at least one icon was written.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.FreeSpins
{
    using System.Collections.Generic;
    using System.Linq;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

    public class LucyCruiseMultiplierIconReplacer : IIconReplacer
    {
        private readonly Dictionary<int, int> _replacementTarget;

        public LucyCruiseMultiplierIconReplacer(Dictionary<int, int> replacementTarget)
        {
            _replacementTarget = replacementTarget;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var multiplierTrigger = iconReplaceContext.SpinResponse.FeaturesTrigger
                .FirstOrDefault(f => f.TriggerType == "MULTIPLIER_REPLACEMENT"
                                     && f.TargetType == "VIEW_REELS"
                                     && f.WinType == GameNRE.Model.FeaturesType.FtTournGame7);

            if (multiplierTrigger == null)
            {
                return false;
            }
            
            var replaced = false;
            var currentEngine = GetActiveEngine(iconReplaceContext.ViewReels, iconReplaceContext.SpinResponse);

            foreach (var multiplier in multiplierTrigger.Values as GameNRE.Model.NreMultiplier[])
            {
                if (this._replacementTarget.ContainsKey(multiplier.value))
                {
                    // First takes the single icon at this position, so the response must hold an
                    // icon there.
                    var iconPosition = iconReplaceContext.SpinResponse.Icons.ByPositions(new[] {multiplier.position}).First();
                    if (iconPosition.GameFieldIndex == currentEngine)
                    {
                        iconReplaceContext.ViewReels[iconPosition.ReelIndex][iconPosition.LineIndex] = _replacementTarget[multiplier.value];
                        replaced = true;
                    }
                }
            }

            return replaced;
        }

        /// <summary>
        /// Picks the game field the view reels show. It returns 0 while every view reel's icons all
        /// appear in the response reel of the same index, and 1 once any reel has an icon missing
        /// there. Example: [3,5] against [5,3,7] matches, while [3,9] gives 1.
        /// </summary>
        private int GetActiveEngine(List<List<int>> viewReels, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse)
        {
            for (var i = 0; i < viewReels.Count; i++)
            {
                if (!viewReels[i].All(spinResponse.ViewReels[i].Contains))
                {
                    return 1;
                }
            }
            
            return 0;
        }
    }
}
