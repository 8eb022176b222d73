/*
 * Wraps one clan lobby image banner message in a presenter. On construction it hands the message's
 * Url to the view as the background image. It also exposes the view's node, plus the priority and
 * display time read from ClanImageBannerSettings.
 */
using BRITEVEX.InApp.API.Model;
using BRITEVEX.InApp.ClanBanner.Model;
using BRITEVEX.InApp.ClanBanner.View;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;

namespace BRITEVEX.InApp.ClanBanner.Presenter
{
    public class ClanImageBannerPresenter : PresenterBase<IClanImageBannerView>, IClanImageBannerPresenter
    {
        private readonly UserMessageModel _dataModel;
        
        public AbstractNode Content => View.Content;
        
        public IBannerModel DataModel => _dataModel;

        public string FeatureId => ClanImageBannerSettings.FeatureId;

        /// <summary>
        /// Both values are recomputed from the message on every read rather than cached.
        /// </summary>
        public int Priority => ClanImageBannerSettings.GetBannerPriority(_dataModel);
        public float DisplayingTimeMs => ClanImageBannerSettings.GetBannerDisplayingTimeMs(_dataModel);

        public ClanImageBannerPresenter(PresenterParameters parameters, UserMessageModel messageModel)
            : base(parameters)
        {
            _dataModel = messageModel;
            SetBackground();
        }
        
        private void SetBackground()
        {
            View.SetBackgroundImageUrl(_dataModel.Url);
        }
    }
}
