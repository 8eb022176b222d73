/*
 * Holds the rewarded video ad model for the inbox. UpdateAdModel replaces it in place, so the same
 * item can show a refreshed ad.
 */
using BRITEVEX.RewardedVideos.API.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem
{
  public class InboxVideoAdInnerModel : InboxInnerModelBase
  {
    private AdModel _videoAdModel;

    public InboxVideoAdInnerModel(AdModel videoAdModel)
    {
      this._videoAdModel = videoAdModel;
      this.DataSourceType = InboxItemDataSourceType.RewardedVideo;
    }

    public void UpdateAdModel(AdModel newModel) => this._videoAdModel = newModel;

    public AdModel VideoAdModel => this._videoAdModel;
  }
}
