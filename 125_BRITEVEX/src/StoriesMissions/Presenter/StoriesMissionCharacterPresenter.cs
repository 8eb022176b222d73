/*
 * Shows a mission character's image and text on a view and keeps them in step with mission
 * progress. Callers pass in a map from progress step to asset through SetAssets or UpdateAssets.
 * The presenter then listens to the progress provider's ProgressUpdated event, and for each new
 * step it writes that step's text and starts loading its image. Image loads share one cancellation
 * source, which is cancelled when the view is disposed, and a counter ensures that only the most
 * recently started load can write to the view. The view starts empty with centered text until the
 * first step text arrives.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.StoriesMissions.Model.Assets;
using BRITEVEX.StoriesMissions.Presenter.ViewContract;
using BRITEVEX.StoriesMissions.Provider.Progress;

namespace BRITEVEX.StoriesMissions.Presenter
{
    public class StoriesMissionCharacterPresenter : PresenterBase<IStoriesMissionCharacterView>
    {
        private readonly IWebImageNodeProvider _webImageNodeProvider;
        private readonly CancellationTokenSource _disposeTokenSource;
        private readonly IStoriesMissionProgressProvider _progressProvider;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        /// <summary>
        /// Maps a step threshold value from the progress provider (not a list index) to that step's
        /// text and image URL; SetAssets and UpdateAssets replace it wholesale.
        /// </summary>
        private Dictionary<int, PanelLineAssetModel> _progressAssets;
        /// <summary>
        /// Incremented for every image load that starts, and a load applies its result only if this
        /// still equals the id it took. If loads for steps 10 and 25 overlap, only the step 25
        /// image is shown, whichever finishes first.
        /// </summary>
        private int _imageRequestId;

        private bool IsAssetSet => !_progressAssets.IsNullOrEmpty();
        
        public StoriesMissionCharacterPresenter(
            PresenterParameters parameters,
            IWebImageNodeProvider webImageNodeProvider,
            IStoriesMissionProgressProvider progressProvider,
            IRemoteAssetsHandler remoteAssetsHandler)
            : base(parameters)
        {
            _webImageNodeProvider = webImageNodeProvider;
            _progressProvider = progressProvider;
            _remoteAssetsHandler = remoteAssetsHandler;

            _progressAssets = new Dictionary<int, PanelLineAssetModel>();
            _disposeTokenSource = new CancellationTokenSource();
            // Removed again in OnViewDispose, so the provider stops invoking this presenter once
            // its view is gone.
            _progressProvider.ProgressUpdated += UpdateProgress;

            // Centered text is the layout for the empty state; SetCharacterText switches it off
            // the first time a step has text.
            View.SetTextIsCentered(true);
            SetInActiveMission();
        }

        /// <summary>
        /// Returns true only when the initial step has an asset and its image load was not cut
        /// short by disposal or a newer load; the text is set only in that case.
        /// </summary>
        public async Task<bool> SetAssets(Dictionary<int, PanelLineAssetModel> progressAssets, int initialStep)
        {
            _progressAssets = progressAssets;

            if (await SetCharacterImage(initialStep))
            {
                SetCharacterText(initialStep);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Swaps in new assets and reloads only the image for the provider's current step, leaving
        /// the text as it is; returns the image load result.
        /// </summary>
        public Task<bool> UpdateAssets(Dictionary<int, PanelLineAssetModel> progressAssets)
        {
            _progressAssets = progressAssets;
            return SetCharacterImage(_progressProvider.CurrentStep);
        }

        public void SetInActiveMission()
        {
            View.SetEmpty();
        }

        public void SetFreeSpinsMode(bool isFreeSpins)
        {
            if (isFreeSpins)
            {
                View.TurnFreeSpinsOn();
            }
            else
            {
                View.TurnFreeSpinsOff();
            }
        }

        /// <summary>
        /// A newStep of -1 means the step did not change or no threshold matched, so nothing is
        /// redrawn; updates that arrive before any assets are set are dropped too.
        /// </summary>
        private void UpdateProgress(int watermarkProgress, int newStep)
        {
            if (!IsAssetSet || newStep == -1)
            {
                return;
            }

            SetCharacterText(newStep);
            // The returned task is not awaited, so the text changes at once and the image follows
            // when it loads; stale loads are discarded by the request id check.
            SetCharacterImage(newStep);
        }

        protected override void OnViewDispose()
        {
            // Cancelling before unsubscribing makes any pending image load return false instead of
            // writing into the disposed view.
            _disposeTokenSource.Cancel();
            _progressProvider.ProgressUpdated -= UpdateProgress;

            base.OnViewDispose();
        }

        private void SetCharacterText(int step)
        {
            if (_progressAssets.TryGetValue(step, out var asset))
            {
                View.SetCharacterText(asset.Text);
                View.SetTextIsCentered(false);
            }
        }

        private async Task<bool> SetCharacterImage(int step)
        {
            // A step without an asset leaves the current image untouched and reports false.
            if (_progressAssets.TryGetValue(step, out var asset))
            {
                // Taken before the await so the comparison afterwards can detect any load started
                // in the meantime.
                var requestId = ++_imageRequestId;
                var image = await _webImageNodeProvider.GetNodeWithImage(
                    asset.CharacterImageUrl,
                    _disposeTokenSource.Token,
                    TimeSpan.FromSeconds(_remoteAssetsHandler.DefaultDownloadTimeout));
                
                if (_disposeTokenSource.IsCancellationRequested)
                {
                    return false;
                }

                // A newer load was started meanwhile, so this result is outdated.
                if (requestId != _imageRequestId)
                {
                    return false;
                }

                // A null image still counts as success: the old picture is removed so that an
                // earlier step's character does not remain.
                if (image == null)
                {
                    View.ClearCharacter();
                }
                else
                {
                    View.SetCharacterIcon(image);
                }

                return true;
            }

            return false;
        }
    }
}
