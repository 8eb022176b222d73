/*
 * Provides the easing curve and the one-time scroll that moves the card table into place when the
 * page opens. Play picks a target column from the entering target: the coins or gems comfort zone,
 * or the boosters separator, with coins as the logged fallback. ScrollToColumn then jumps the
 * content to its right end and clamps the target column's position to the allowed range. It
 * animates there, raising start before the scroll and finish on completion.
 */
using System;
using System.Linq;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Monosyne.MVC;
using PaymentPageTemplate.API.Common;
using PaymentPageTemplate.API.Extensions;
using PaymentPageTemplate.API.Model;
using SF.Common.Model;
using SF.Common.UI;
using XLog;

namespace BRITEVEX.PaymentPageFacelift.View.Scroll
{
  public static class PaymentPageFaceliftEnteringBackEaseOut
  {
    private const float InertiaMultiplier = 0.17f;

    public static float EnteringBackEaseOut(float time)
    {
      // With f = 1 - time, the curve is 0 at time 0 and 1 at time 1. At time 0.8 it gives about
      // 1.012, so the scroll slightly overshoots before settling.
      float f = 1f - time;
      return (float) (1.0 - (f * f * f - f * InertiaMultiplier * Math.Sin(f * Math.PI)));
    }
  }

  internal class PaymentPageFaceliftEnteringScrollAnimation
  {
    /// <summary>
    /// Also serves as the row index for data and position lookups.
    /// </summary>
    private const int DefaultColumn = 0;

    private const int EnteringTime = 1000;

    /// <summary>
    /// Comfort zone positions of 2 or more aim one position earlier; positions 0 and 1 are used as
    /// given.
    /// </summary>
    private const int MinFocusColumn = 2;

    private readonly TableNode _tableNode;
    private readonly Func<int> _getBoosterSeparatorColumnFunc;

    public PaymentPageFaceliftEnteringScrollAnimation(IPaymentPageFaceliftTableNodeProvider tableNodeProvider)
    {
      _tableNode = tableNodeProvider.TableNode;
      _getBoosterSeparatorColumnFunc = tableNodeProvider.GetBoosterSeparatorColumn;
    }

    public event Action EnteringAnimationStart = () => {};

    public event Action EnteringAnimationFinish = () => {};

    public void Play(PaymentPageTemplateModel model, PaymentPageFaceliftEnteringScrollTarget enteringScrollTarget)
    {
      switch (enteringScrollTarget)
      {
        case PaymentPageFaceliftEnteringScrollTarget.ComfortZone:
          ScrollToComfortZone(model, SkuId.Coins, model.ComfortZonePosition);

          break;
        case PaymentPageFaceliftEnteringScrollTarget.Gems:
          ScrollToComfortZone(model, SkuId.Purgems, model.ComfortZonePosition);

          break;
        case PaymentPageFaceliftEnteringScrollTarget.Boosters:
          ScrollToBoosters();

          break;
        default:
          Log.Error(
            $"{enteringScrollTarget} is not supported as EnteringScrollTarget, scrolled to first coins option!");
          ScrollToComfortZone(model, SkuId.Coins);
          break;
      }
    }

    private void ScrollToComfortZone(
      PaymentPageTemplateModel model,
      SkuId sku,
      int comfortZone = -1)
    {
      var holders = model.GetCardHoldersWithMainSku(sku)
                         .OrderBy(holder => holder.PositionId)
                         .ToList();
      var target = holders.FirstOrDefault();
      var rightLimiter = holders.LastOrDefault();
      var targetCardIndex = DefaultColumn;

      // No holder has this sku as its main sku, so the scroll goes to column 0 with no right
      // limit.
      if (target == null || rightLimiter == null)
      {
        ScrollToColumn(targetCardIndex);
      }
      else
      {
        if (comfortZone == -1)
        {
          // Without a comfort zone, the first holder's PositionId is used directly as the column
          // index.
          targetCardIndex = target.PositionId;
        }
        else
        {
          var targetPosition = comfortZone >= MinFocusColumn ? comfortZone - 1 : comfortZone;
          targetCardIndex = GetColumnIndexByPosition(targetPosition);
        }

        var rightLimiterIndex = rightLimiter.PositionId + 1;
        var leftLimiterIndex = target.PositionId - 1;
        // For example, coins holders with PositionIds 1 to 5 and comfort zone 3 aim at the column
        // of PositionId 2, never left of column 0, with column 6 as the right limit. A position
        // that is not found (-1) is raised to the left limit.
        targetCardIndex = targetCardIndex < leftLimiterIndex ? leftLimiterIndex : targetCardIndex;

        ScrollToColumn(targetCardIndex, rightLimiterIndex);
      }
    }

    private void ScrollToBoosters()
    {
      var boostersSeparatorColumn = _getBoosterSeparatorColumnFunc();
      ScrollToColumn(boostersSeparatorColumn);
    }

    private int GetColumnIndexByPosition(int position)
    {
      var dataModel = _tableNode.DataModel;
      for (var i = 0; i < dataModel.ColumnsCount; i++)
      {
        var holder = dataModel.Data(DefaultColumn, i) as PaymentPageTemplateCardHolderModel;
        if (holder != null && holder.PositionId == position)
        {
          return i;
        }
      }

      return -1;
    }

    private void ScrollToColumn(int targetCardIndex, int rightLimiterIndex = int.MaxValue)
    {
      EnteringAnimationStart();

      // Set start position
      _tableNode.ContentOffset = new Monosyne.Vector2D(_tableNode.ContentSize.Width, 0);

      var offset = CalculateColumnOffset(targetCardIndex);
      // Clamp to necessary bounds
      float maxX = _tableNode.ContentSize.Width - _tableNode.ViewportSize.Width;
      // The default int.MaxValue skips this step. Otherwise the right edge of the viewport stops
      // at the limiter column's left edge: a column at X 2400 and a viewport of 1000 cap the
      // offset at 1400.
      if (rightLimiterIndex < _tableNode.DataModel.ColumnsCount)
      {
        maxX = _tableNode.GetItemLocalPosition(DefaultColumn, rightLimiterIndex).X -
               _tableNode.ViewportSize.Width;
      }

      offset.X = MathHelper.Clamp(offset.X, 0, maxX);
      _tableNode.ScrollToPosition(offset, EnteringTime, PaymentPageFaceliftEnteringBackEaseOut.EnteringBackEaseOut,
        EnteringAnimationFinish);
    }

    private Monosyne.Vector2D CalculateColumnOffset(int target)
    {
      return _tableNode.GetItemLocalPosition(DefaultColumn, target);
    }

    private static readonly Logger Log = LogManager.Default.GetLogger("PaymentPageFaceliftEnteringScrollAnimation");
  }
}
