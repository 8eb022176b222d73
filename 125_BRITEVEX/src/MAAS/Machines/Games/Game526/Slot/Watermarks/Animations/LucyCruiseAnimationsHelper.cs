/*
 * Static builders that turn a list of watermark icon positions into one parallel action with one
 * child per icon. They cover three steps of the reveal: showing the watermark, writing its value
 * text, and playing a state and waiting for it. Each method starts a fresh parallel builder, so
 * all icons in the list animate together, and an empty list yields a parallel action with no
 * children. ShowWatermarks and SetTextOnIcons address presenter elements by the key
 * LucyCruiseUtils derives from each position.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.DynamicTextProvider;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks.Animations
{
  public static class LucyCruiseAnimationsHelper
  {
    public static AbstractIntervalAction ShowWatermarks(
        IReadOnlyList<ReelLinePositionIconInfo> viewReelsWatermarkIconLocation,
        GameFieldPresenter gameFieldPresenter)
    {
      IActionBuilder builder = ParallelActionBuilder.CreateActionBuilder();

      foreach (ReelLinePositionIconInfo reelLinePositionIconInfo in viewReelsWatermarkIconLocation)
      {
        var index = LucyCruiseUtils.GetKeyByPosition(reelLinePositionIconInfo);
        // The presenter element is chosen by the position's key, and the full icon info is passed
        // along with it.
        builder.Add(gameFieldPresenter.Show(index, reelLinePositionIconInfo));
      }

      return builder.Build();
    }

    public static AbstractIntervalAction WaitChangeState(
        IReadOnlyList<ReelLinePositionIconInfo> viewReelsWatermarkIconLocation, GameFieldPresenter gameFieldPresenter,
        string state)
    {
      IActionBuilder builder = ParallelActionBuilder.CreateActionBuilder();

      foreach (ReelLinePositionIconInfo reelLinePositionIconInfo in viewReelsWatermarkIconLocation)
      {
        // Each icon gets its own PlayAndWaitAll call, with a one-element location array and an
        // empty first argument, so each icon is a separate child of the parallel action.
        builder.Add(gameFieldPresenter.PlayAndWaitAll(string.Empty, state, new IIconLocation[] { reelLinePositionIconInfo }));
      }

      return builder.Build();
    }

    public static AbstractIntervalAction SetTextOnIcons(IReadOnlyList<ReelLinePositionIconInfo> viewReelsWatermarkIconLocation, GameFieldPresenter gameFieldPresenter, IIconWatermarksDynamicTextProvider textProvider)
    {
      IActionBuilder builder = ParallelActionBuilder.CreateActionBuilder();

      foreach (ReelLinePositionIconInfo reelLinePositionIconInfo in viewReelsWatermarkIconLocation)
      {
        var index = LucyCruiseUtils.GetKeyByPosition(reelLinePositionIconInfo);
        // The value text comes from the dynamic text provider, looked up by the icon's game field,
        // reel and line.
        var text = textProvider.GetWatermarkValue(reelLinePositionIconInfo.GameFieldIndex, reelLinePositionIconInfo.ReelIndex,
            reelLinePositionIconInfo.LineIndex);
        builder.Add(gameFieldPresenter.SetText(index, reelLinePositionIconInfo, text));
      }

      return builder.Build();
    }
  }
}
