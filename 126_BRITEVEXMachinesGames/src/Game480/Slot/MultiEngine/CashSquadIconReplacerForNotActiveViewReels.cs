/*
 * Rewrites the stored view reels of a game field so they agree with the spin response.
 * Regular-mode fields are handled once a respin finishes or free spins have had their last round:
 * the coin-grab replacement is tried first, and CorrectReels copies the response reels only when
 * that replacement declines. Free-spin fields are corrected only when the next spin is the first
 * free spin. In CorrectReels, cells covered by the body of a big icon or of a wild spanning
 * several lines get -1 instead of a copied icon.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.MultiEngine
{
  using System.Collections.Generic;
  using System.Linq;
  using Linq.Extras;
  using Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

  public class CashSquadIconReplacerForNotActiveViewReels : IIconReplacer
  {
    public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
    {
      var wasIconsReplaced = false;
      if (CashSquadConstants.RegularModeGameFields.Contains(iconReplaceContext.GameFieldId) &&
          (iconReplaceContext.SpinResponse.Respin.IsRespinFinished || iconReplaceContext.SpinResponse.Spin.WasFreeSpinsLastRound))
      {
        var subViewReels = iconReplaceContext.EngineSwitcher.ExtractSubViewReels(iconReplaceContext.GameFieldId, iconReplaceContext.SpinResponse.ViewReels);
        wasIconsReplaced = CashSquadUtils.TryReplaceIconsAfterCoinGrab(iconReplaceContext.GameFieldId, iconReplaceContext.SpinResponse, iconReplaceContext.ViewReels, subViewReels);
        if (!wasIconsReplaced)
        {
          CorrectReels(iconReplaceContext);
        }

        // The regular-mode branch reports true whether or not the coin-grab replacement succeeded,
        // because CorrectReels handles the other case.
        wasIconsReplaced = true;
      }
      else if (CashSquadConstants.FreeSpinModeGameFields.Contains(iconReplaceContext.GameFieldId)
        && iconReplaceContext.SpinResponse.Spin.NextSpinWillBeFirstFreeSpin)
      {
        CorrectReels(iconReplaceContext);
        wasIconsReplaced = true;
      }
      
      return wasIconsReplaced;
    }

    private static void CorrectReels(IconReplaceContext iconReplaceContext)
    {
      var notActualIconViewReels = iconReplaceContext.ViewReels;
      var actualIconViewReels = iconReplaceContext.EngineSwitcher.ExtractSubViewReels(iconReplaceContext.GameFieldId, iconReplaceContext.SpinResponse.ViewReels);

      // The reel count and the line count come from the stored reels, with reel 0's line count
      // used for every reel, so the extracted reels must be at least that large in both
      // directions.
      for (var reel = 0; reel < notActualIconViewReels.Count; reel++)
      {
        for (var line = 0; line < notActualIconViewReels[0].Count; line++)
        {
          if (IsDependentBigIconPart(actualIconViewReels, reel, line) || IsDependentJoiningWildIconPart(actualIconViewReels, reel, line)
            || IsDependentExpandingWildIconPart(actualIconViewReels, reel, line))
          {
            // The value -1 marks a cell that belongs to a multi-cell icon whose image comes from
            // another cell.
            notActualIconViewReels[reel][line] = -1;
          }
          else
          {
            notActualIconViewReels[reel][line] = actualIconViewReels[reel][line];
          }
        }
      }
    }

    private static bool IsDependentExpandingWildIconPart(IReadOnlyList<List<int>> extractedViewReels, int reel, int line)
    {
      return CashSquadConstants.ApolloExpandedWildIcon == extractedViewReels[reel][line] && line > 0;
    }

    private static bool IsDependentJoiningWildIconPart(IReadOnlyList<List<int>> extractedViewReels, int reel, int line)
    {
      return CashSquadConstants.JoiningExpandingWilds.IndexOf(extractedViewReels[reel][line]) != -1 && line > 0
          && CashSquadConstants.JoiningExpandingWilds.IndexOf(extractedViewReels[reel][line - 1]) != -1;
    }

    private static bool IsDependentBigIconPart(IReadOnlyList<List<int>> extractedViewReels, int reel, int line)
    {
      // Only the cell at BigIconPositionInViewReel keeps a big-icon index, and every other cell
      // that holds one is cleared.
      return CashSquadConstants.BigIconsIndexes.IndexOf(extractedViewReels[reel][line]) != -1
        && (reel != CashSquadConstants.BigIconPositionInViewReel.ReelIndex || line != CashSquadConstants.BigIconPositionInViewReel.LineIndex);
    }
  }
}
