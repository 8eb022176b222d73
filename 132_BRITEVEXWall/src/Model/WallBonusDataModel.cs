/*
 * Holds a bonus id, its expiry time on the client clock and its reward units. It derives the
 * bonus's display state from whether it has been collected and from the current UTC time.
 */
using System;
using Monosyne.Ext;
using BRITEVEX.Segmentation.API.Context;

namespace BRITEVEX.Wall.Model {
  public class WallBonusDataModel {
    public static readonly WallBonusDataModel Empty = new WallBonusDataModel(string.Empty, 0, Array.Empty<WallBonusSkuUnitModel>());
    public readonly string BonusId;
    public readonly long ClientExpirationTimestampMs;
    public readonly WallBonusSkuUnitModel[] SkuUnits;
    private bool _isCollected;

    public bool IsCollectFailed { get; private set; }

    public WallBonusDataModel(string bonusId, long clientExpirationTimestampMs, WallBonusSkuUnitModel[] skuUnits) {
      BonusId = bonusId;
      ClientExpirationTimestampMs = clientExpirationTimestampMs;
      SkuUnits = skuUnits;
    }

    /// <summary>
    /// A collected bonus is always ProcessedSuccessfully. Otherwise the bonus is Active only while
    /// its expiry is strictly in the future. With an expiry 1000 ms ahead the state is Active, and
    /// once the clock reaches the expiry it becomes Expired.
    /// </summary>
    public WallInteractiveItemState State =>
      _isCollected
        ? WallInteractiveItemState.ProcessedSuccessfully
        : ClientExpirationTimestampMs > DateTime.UtcNow.ToUnixTimeTotalMilliseconds()
          ? WallInteractiveItemState.Active
          : WallInteractiveItemState.Expired;

    /// <summary>
    /// Collecting clears any earlier failure flag, so a retry that succeeds leaves IsCollectFailed
    /// false.
    /// </summary>
    public void Collect() {
      _isCollected = true;
      IsCollectFailed = false;
    }

    /// <summary>
    /// This only sets the flag and leaves _isCollected false, so State keeps reporting Active or
    /// Expired.
    /// </summary>
    public void SetCollectFailed() {
      IsCollectFailed = true;
    }
  }
}
