/*
 * Presents one UserBonus as an inbox item, exposing its type, id, expiry and sku units. Each sku
 * lookup scans the bonus's SkuUnits array. MainSku is the first unit's id, and the amount getters
 * fall back to 0.0 when no unit matches.
 */
using System;
using System.Linq;
using SF.Common.Model;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.Dto;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface;

namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem
{
  public class InboxBonusInnerModel : InboxInnerModelBase, IInboxCoinsProvider
  {
    private UserBonus _bonus;

    public InboxBonusInnerModel(UserBonus bonus)
    {
      this._bonus = bonus;
      this.DataSourceType = InboxItemDataSourceType.Bonus;
    }

    public double CoinsAmount
    {
      get
      {
        // Takes the first unit whose skuId is 0; a bonus without such a unit yields 0.0.
        UserBonusSkuUnitDto userBonusSkuUnitDto = this._bonus.SkuUnits.FirstOrDefault<UserBonusSkuUnitDto>((Func<UserBonusSkuUnitDto, bool>) (sku => (long) sku.skuId == 0L));
        return userBonusSkuUnitDto == null ? 0.0 : userBonusSkuUnitDto.skuData.amount;
      }
    }

    public SkuId MainSku
    {
      get
      {
        // With no units, MainSku is (SkuId)(-1), so GetMainSkuBonusAmount then finds no unit with
        // that id unless one carries it.
        return this._bonus.SkuUnits.FirstOrDefault<UserBonusSkuUnitDto>()?.skuId ?? (SkuId) (-1L);
      }
    }

    public bool IsMiniGame
    {
      get
      {
        // Compares MainSku against a fixed list of eight sku id values. A bonus without units is
        // never a mini game, because -1 is not in the list.
        return (long) this.MainSku == 146L || (long) this.MainSku == 117L || (long) this.MainSku == 115L || (long) this.MainSku == 190L || (long) this.MainSku == 200007L || (long) this.MainSku == 200002L || (long) this.MainSku == 200033L || (long) this.MainSku == 200041L;
      }
    }

    public BonusTypeId BonusType => this._bonus.BonusType;

    public string BonusId => this._bonus.BonusId;

    public TimeSpan TimeToExpiration => this._bonus.TimeToExpiration();

    public bool IsExpired => this._bonus.IsExpired();

    public UserBonusSkuDataDto GetSkuData(SkuId skuId)
    {
      // Returns null when no unit has the given sku id.
      return this._bonus.SkuUnits.FirstOrDefault<UserBonusSkuUnitDto>((Func<UserBonusSkuUnitDto, bool>) (sku => sku.skuId == skuId))?.skuData;
    }

    public T GetAdditionalData<T>() where T : BonusInfoBase => this._bonus.GetBonusInfo<T>();

    public UserBonusSkuUnitDto[] SkuUnits => this._bonus.SkuUnits;

    public UserBonus RawData => this._bonus;

    public double GetMainSkuBonusAmount
    {
      get
      {
        // Since MainSku is the first unit's id, this always returns the first unit's amount; with
        // no units the result is 0.0.
        UserBonusSkuUnitDto userBonusSkuUnitDto = this._bonus.SkuUnits.FirstOrDefault<UserBonusSkuUnitDto>((Func<UserBonusSkuUnitDto, bool>) (sku => sku.skuId == this.MainSku));
        return userBonusSkuUnitDto != null ? userBonusSkuUnitDto.skuData.amount : 0.0;
      }
    }
  }
}
