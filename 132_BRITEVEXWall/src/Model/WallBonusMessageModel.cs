/*
 * A wall message carrying bonus data and its loaded text assets. HasCoinsReward tells whether any
 * of the bonus's reward units is the SC SKU.
 */
using System.Linq;
using SF.Common.Model;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model {
  public class WallBonusMessageModel : WallMessageModel {
    public static readonly WallBonusMessageModel Empty = new WallBonusMessageModel(string.Empty, 0, 
      string.Empty, WallUserModel.Empty, WallBonusDataModel.Empty, WallMessageAssetsModel.Empty);

    public readonly WallBonusDataModel BonusData;

    public readonly WallMessageAssetsModel MessageAssets;
    
    public WallBonusMessageModel(string channelName, long timestampMs, 
      string messageId, WallUserModel userModel, WallBonusDataModel bonusData, 
      WallMessageAssetsModel messageAssets) : base(channelName, timestampMs, messageId, userModel) {
      BonusData = bonusData;
      MessageAssets = messageAssets;
    }
    
    /// <summary>
    /// The comparison is by reference against the shared Empty instance. A bonus with units but no
    /// SC unit yields false.
    /// </summary>
    public bool HasCoinsReward => 
      BonusData != WallBonusDataModel.Empty &&
      BonusData.SkuUnits.Any(unit => unit.SkuId == SkuId.SC);
  }
}
