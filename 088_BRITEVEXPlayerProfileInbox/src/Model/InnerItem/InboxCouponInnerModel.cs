/*
 * Copies one coupon DTO into read-only fields for the inbox, including its sender, token, type and
 * quantity. It keeps the card ids from the DTO payload when they are present.
 */
using BRITEVEX.GiftCoupons.API;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Dto;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface;

namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem
{
  public class InboxCouponInnerModel : InboxInnerModelBase, IInboxCoinsProvider, IInboxCardsProvider
  {
    public readonly int CreatedDate;
    public readonly int GroupId;
    public readonly string SenderSnId;
    public readonly string SenderFirstName;
    public readonly string SenderLastName;
    public readonly string Token;
    public readonly CouponType TypeId;
    public readonly int GiftRewardType;
    public readonly double Quantity;
    private int _cardsAmount;
    /// <summary>
    /// The array is taken from the DTO without copying, so it is shared with the DTO.
    /// </summary>
    private int[] _cards;

    public InboxCouponInnerModel(PlayerProfileCouponItemDto dto)
    {
      this.GroupId = dto.groupId;
      this.SenderSnId = dto.senderSnId;
      this.SenderFirstName = dto.senderFirstName;
      this.SenderLastName = dto.senderLastName;
      this.Token = dto.token;
      this.TypeId = dto.typeId;
      this.GiftRewardType = dto.giftRewardType;
      this.Quantity = dto.quantity;
      this.DataSourceType = InboxItemDataSourceType.Coupon;
      this.CreatedDate = dto.createdDate;
      // A missing payload or card array leaves Cards null and CardsAmount 0, so callers must check
      // Cards for null.
      this._cards = dto.payload?.cards;
      this._cardsAmount = this._cards?.Length ?? 0;
    }

    public double CoinsAmount
    {
      get
      {
        // Only bonus coupons and gift-card coupon types report Quantity as coins; every other type
        // reports 0.0.
        return this.TypeId == CouponType.Bonus || this.TypeId.IsGiftCardType() ? this.Quantity : 0.0;
      }
    }

    public int CardsAmount => this._cardsAmount;

    public int[] Cards => this._cards;
  }
}
