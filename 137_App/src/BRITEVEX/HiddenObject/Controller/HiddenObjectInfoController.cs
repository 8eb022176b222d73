/*
 * Shows the story info popup as a controller whose Unit result completes when it ends. Under a
 * loading overlay it refreshes the story model and checks whether dynamic assets exist; a failed
 * refresh ends the controller with no popup. The popup gets the model, a video button only when
 * assets exist, and a custom reward picture when the reward gives no cards.
 */
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.HiddenObject.Command;
using BRITEVEX.HiddenObject.Common;
using BRITEVEX.HiddenObject.Model;
using BRITEVEX.HiddenObject.Service;
using BRITEVEX.HiddenObject.UI;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.HiddenObject.Controller
{
    /// <summary>
    /// The story's info: its progress and reward (the reward's picture where it gives no cards) in the info popup,
    /// whose video button plays the story's start video. Ends when the popup closes.
    /// </summary>
    public class HiddenObjectInfoController : UIControllerWithResultBase<Unit>
    {
        private readonly IHiddenObjectService _hiddenObjectService;
        private readonly HiddenObjectStoryModel _storyModel;
        private readonly HiddenObjectDynamicAssetsProvider _assetsProvider;
        private readonly ICommandFactory _commandFactory;

        private HiddenObjectInfoPopup _popup;

        public HiddenObjectInfoController(UIFactory uiFactory, IOverlayFactory overlayFactory,
            IHiddenObjectService hiddenObjectService, HiddenObjectStoryModel storyModel,
            HiddenObjectDynamicAssetsProvider assetsProvider, ICommandFactory commandFactory)
            : base(uiFactory, overlayFactory)
        {
            _hiddenObjectService = hiddenObjectService;
            _storyModel = storyModel;
            _assetsProvider = assetsProvider;
            _commandFactory = commandFactory;
        }

        protected override async void OnStart()
        {
            bool canProvide;
            using (OverlayFactory.Show(ViewContext))
            {
                // Complete is skipped if the controller stopped during the await.
                if (!await _hiddenObjectService.RefreshStoryModel())
                {
                    if (IsControllerAlive)
                        Complete(Unit.Nothing);
                    return;
                }

                canProvide = await _assetsProvider.CanProvide();
            }

            // The overlay is gone by here. Each await can outlive the controller, so liveness is
            // checked before the UI is touched.
            if (!IsControllerAlive)
                return;

            _popup = UIFactory.CreateAndInitialize<HiddenObjectInfoPopup>();
            _popup.Setup(_storyModel);
            _popup.ToogleVideoButton(canProvide);
            // The picture is fetched only when assets exist and the card reward is zero or less,
            // e.g. 0 cards in cycle 2 loads "HO_CustomReward_2".
            if (canProvide && _storyModel.Reward.SlotocardsReward <= 0)
            {
                // The stop token cancels the download if the controller stops. A null stream
                // leaves the popup without a custom picture.
                var image = await _assetsProvider.GetCustomRewardImageStream(_storyModel.CycleNumber, StopToken);
                if (image != null && IsControllerAlive)
                    _popup.SetCustomRewardAssetStream(image);
            }

            // Subscribed before showing so that clicks during the popup's life reach ShowVideo;
            // OnStop removes the handler.
            _popup.ShowVideoClicked += ShowVideo;
            await this.ShowPopup(_popup);
            // The result may already be completed, so Complete runs at most once.
            if (IsControllerAlive && !Result.IsCompleted)
                Complete(Unit.Nothing);
        }

        private async void ShowVideo()
        {
            // Plays the story start video through a command, passing this controller as its owner.
            await _commandFactory.Get<HiddenObjectShowVideoCommand>().Execute(this, VideoType.StoryStart, true);
        }

        protected override void OnStop()
        {
            if (_popup != null)
                _popup.ShowVideoClicked -= ShowVideo;
        }

        protected override void OnDispose()
        {
            // The popup is null here when the refresh failed or the controller stopped before
            // creating it.
            _popup?.Dispose();
        }
    }
}
