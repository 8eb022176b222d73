/*
 * Turns joined stacks of wild icons into expanding wild icons whose id depends on stack length,
 * but only when one of the allowed game fields will be active, or optionally was active, for this
 * spin. Stacks come from a command over win combinations when the response has any, otherwise from
 * one over win lines. Each stack cell is located from its linear position with the reel count as
 * width and overwritten with the icon configured for that stack's length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.JoiningExpandingWild.Commands;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public class JoiningExpandingWildIconReplacer : IIconReplacer
    {
        private readonly Dictionary<int, int> _expandingWildFeatureConfig;
        private readonly int _simpleWildIconId;
        private readonly int[] _allowedGameFields;
        private readonly bool _replaceOnPreviouslyActiveGameFields;

        public JoiningExpandingWildIconReplacer(int simpleWildIconId, Dictionary<int, int> expandingWildFeatureConfig, int[] allowedGameFields, bool replaceOnPreviouslyActiveGameFields = false)
        {
            _expandingWildFeatureConfig = expandingWildFeatureConfig;
            _simpleWildIconId = simpleWildIconId;
            _allowedGameFields = allowedGameFields;
            _replaceOnPreviouslyActiveGameFields = replaceOnPreviouslyActiveGameFields;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            bool hasReplaces = false;
            // Count > 0 acts as an any-check, but it still queries every allowed field.
            bool anyFieldActive = _allowedGameFields.Count(fieldIndex => iconReplaceContext.EngineSwitcher.WillBeActiveGameField(fieldIndex, iconReplaceContext.SpinResponse)) > 0;

            if (_replaceOnPreviouslyActiveGameFields)
            {
                // With the flag set, a field that was active before this spin is enough.
                anyFieldActive = anyFieldActive || _allowedGameFields.Count(fieldIndex => iconReplaceContext.EngineSwitcher.WasActiveGameField(fieldIndex, iconReplaceContext.SpinResponse)) > 0;
            }

            // Equals ViewReels.Count; it is zero only when there are no reels, which makes the
            // index helpers fall back to the icon's stored reel and line.
            var reelsCount = iconReplaceContext.ViewReels.Any() ? iconReplaceContext.ViewReels.Count : 0;

            if (anyFieldActive)
            {
                var stacks = GetStacks(iconReplaceContext.SpinResponse);
                foreach (var stack in stacks)
                {
                    foreach (var stackIcon in stack)
                    {
                        // The config maps stack length to icon id, and a length with no key throws
                        // KeyNotFoundException. Example: config {3: 40} and a stack of three cells
                        // sets all three to 40.
                        iconReplaceContext.ViewReels[GetColumnIndex(stackIcon, reelsCount)][GetRowIndex(stackIcon, reelsCount)] = _expandingWildFeatureConfig[stack.Count];
                        hasReplaces = true;
                    }
                }
            }
            return hasReplaces;
        }

	    /// <summary>
	    /// Combinations take precedence over win lines when both are present.
	    /// </summary>
	    private List<List<ReelLinePositionIconInfo>> GetStacks(SpinResponseEx spinResponse)
	    {
	        if (spinResponse.Combination.HasCombination)
	        {
	            return new JoiningExpandingWildWithCombinationsCommand(spinResponse.Icons, spinResponse.Combination.GetAll(), _simpleWildIconId).GetCommandResult();
	        }
			return new JoiningExpandingWildCommand(spinResponse.Icons, spinResponse.WinLines, _simpleWildIconId).GetCommandResult();
		}

        private int GetRowIndex(ReelLinePositionIconInfo icon, int columnsCount)
        {
            if (columnsCount == 0)
            {
                return icon.LineIndex;
            }
            return LinearMatrixUtils.LinearToRowIndex(icon.Position, columnsCount);
        }

        private int GetColumnIndex(ReelLinePositionIconInfo icon, int columnsCount)
        {
            if (columnsCount == 0)
            {
                return icon.ReelIndex;
            }
            return LinearMatrixUtils.LinearToColumnIndex(icon.Position, columnsCount);
        }
    }
}
