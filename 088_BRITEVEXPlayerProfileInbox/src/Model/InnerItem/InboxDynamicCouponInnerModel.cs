/*
 * Adds an avatar URL to a coupon inbox item, exposed as IconUrl with IsAvatarIcon always true; all
 * other data comes from the coupon DTO.
 */
using BRITEVEX.PlayerProfile.Inbox.Dto;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface;

namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem
{
  public class InboxDynamicCouponInnerModel : InboxCouponInnerModel, IInboxDynamicIconProvider
  {
    private readonly string _avatarUrl;

    public string IconUrl => this._avatarUrl;

    public bool IsAvatarIcon => true;

    public InboxDynamicCouponInnerModel(PlayerProfileCouponItemDto dto, string avatarUrl)
      : base(dto)
    {
      this._avatarUrl = avatarUrl;
    }
  }
}
