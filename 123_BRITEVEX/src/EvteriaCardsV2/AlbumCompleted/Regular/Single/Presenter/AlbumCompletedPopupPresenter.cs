/*
 * Runs one album-completed popup for a single AlbumCompletedInfo. OnInitialize shows the view
 * modally and, in parallel, runs the coin animator; when the modal closes, the presenter
 * completes. A collect request from the view unsubscribes, opens an AlbumCompletedCollectPresenter
 * child, runs the share command when the child reports true and the share box was checked, and
 * then completes. Disposal releases the balance under the album id.
 */
using System;
using Monosyne.Ext;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.Component;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Sharing.API;
using BRITEVEX.Contracts.Settings;
using SF.Common.View;
using ApiCommunication.API.Common;
using SF.Common.Network;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Presenter;
using XLog;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.Presenter
{
    internal class AlbumCompletedPopupPresenter : PresenterBase
    {
        /// <summary>
        /// Carries the album to show; the router creates one of these per album.
        /// </summary>
        public class Parameters
        {
            public Parameters(AlbumCompletedInfo completedAlbum)
            {
                CompletedAlbum = completedAlbum;
            }

            public AlbumCompletedInfo CompletedAlbum { get; }
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AlbumCompletedPopupPresenter));

        private readonly AlbumCompletedInfo _albumCompletedInfo;
        private readonly IViewContext _viewContext;
        private readonly IAlbumCompletedPopupView _view;
        private readonly IAlbumCompletedAnimator _animator;
        private readonly IWebImageLoader _webImageLoader;
        private readonly IGamerSettings _gamerSettings;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IBalanceProvider _balanceProvider;
        private readonly IOverlay _overlay;

        /// <summary>
        /// Set in InitializeView, so it stays null if the view context was already dead at
        /// initialization.
        /// </summary>
        private CheckBoxStateDecorator _checkBoxStateDecorator;

        public AlbumCompletedPopupPresenter(
            Parameters parameters, 
            IViewContext viewContext, 
            IAlbumCompletedPopupView view,
            IAlbumCompletedAnimator animator,
            IWebImageLoader webImageLoader,
            IGamerSettings gamerSettings,
            GenericCommandProxy commandProxy,
            IOverlay overlay,
            IBalanceProvider balanceProvider
            )
        {
            _albumCompletedInfo = parameters.CompletedAlbum;
            _view = view;
            _animator = animator;
            _webImageLoader = webImageLoader;
            _gamerSettings = gamerSettings;
            _commandProxy = commandProxy;
            _overlay = overlay;
            _balanceProvider = balanceProvider;

            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            // A dead view context means no modal can be shown, so the presenter completes without
            // subscribing or building the view.
            if (!_viewContext.IsAlive)
            {
                Log.Warn("ViewContext has been disposed, can't show the Album Completion popup.");
                Complete();
                return Task.FromResult(Unit.Nothing);
            }

            Subscribe();
            InitializeView(_albumCompletedInfo);

            // Errors from the modal are swallowed, and the presenter completes either way once the
            // modal ends.
            _ = ShowAlbumCompletedPopup()
            .Catch(_ => { }, Unit.Nothing, DisposeToken)
            .Then(Complete, DisposeToken);

            // The animator shares DisposeToken, so disposing the presenter stops the animation. An
            // animator error shows an error screen instead.
            _ = Observable.FromAsync(() => _animator.Animate(_albumCompletedInfo.CoinsReward, DisposeToken))
            .Catch(OnException, DisposeToken);

            return Task.CompletedTask;
        }

         protected override void OnDispose()
        {
            // Releases the balance keyed by the album id as a string, then drops the collect
            // handler.
            _balanceProvider.Balance.ReleaseBalance(_albumCompletedInfo.AlbumId.ToString());
            Unsubscribe();
        }

        private void InitializeView(AlbumCompletedInfo albumCompletedInfo)
        {
            var webImageNode = new WebImageNode(_view.SceneGame, _webImageLoader, true);
            webImageNode.Url = albumCompletedInfo.CoverUrl;
            _view.SetLogo(webImageNode);
            // The decorator is given the stored share-checkbox setting and the view's checkbox,
            // and is then asked to update the box's state.
            _checkBoxStateDecorator = new CheckBoxStateDecorator(_gamerSettings.ShareCheckboxStateChecked, _view.CheckBox);
            _checkBoxStateDecorator.UpdateCheckBoxState();
        }

        private async Task<Unit> ShowAlbumCompletedPopup()
        {
            using (var childViewContext = _viewContext.CreateChild())
            {
                // Awaits until the modal closes; the child context is disposed right after.
                await childViewContext.ShowModal<Unit, AbstractNode>(_view, DisposeToken);
            }
            return Unit.Nothing;
        }

        /// <summary>
        /// If Collect fails, the presenter is still completed.
        /// </summary>
        private void OnCollectClicked()
        {
            Observable.FromAsync(() => Collect()).Catch(
                ex =>
                {
                    Complete();
                    return;
                }, 
                Unit.Nothing,
                DisposeToken);
        }

        private Task<Unit> Collect()
        {
            // Unsubscribing first means that a second click, back press or close during the
            // collect flow starts no second Collect.
            Unsubscribe();
            // The checkbox is read now, before the child runs, so the share choice is the one made
            // at click time.
            var share = _view.CheckBox.Checked;
            AlbumCompletedCollectPresenter.Parameters parameters = new AlbumCompletedCollectPresenter.Parameters(_albumCompletedInfo, _view.CoinsTarget);
            return AddChild<AlbumCompletedCollectPresenter, AlbumCompletedCollectPresenter.Parameters>(parameters)
                .ObserveWithResult()
                .Then(x => Share(x && share, _albumCompletedInfo.CoinsReward), DisposeToken)
                .Then(x => Complete(), DisposeToken);
        }

        private async Task<Unit> Share(bool share, double coinsReward)
        {
            if (!share)
                return Unit.Nothing;

            FinishAlbumSharing sharing = new FinishAlbumSharing(_albumCompletedInfo.AlbumId, coinsReward.ToCommaSeparatedString());
            using (var ctx = _viewContext.CreateChild())
            {
                // The share command runs in its own child view context, which is disposed once the
                // command finishes. It carries the album id and the comma-formatted reward.
                await _commandProxy.Execute("BRITEVEX.Sharing", "Share", new Sharing.API.Command.ShareParams(sharing, ctx, DisposeToken, RegistrationReminders.API.Model.RegistrationReminderTriggers.AlbumCompleted));
            }
            return Unit.Nothing;
        }

        /// <summary>
        /// Hides the overlay, shows an ErrorPresenter, and completes once that is dismissed.
        /// </summary>
        private Task<Unit> OnException(Exception e)
        {
            _overlay.HideOverlay();
            return AddChild<ErrorPresenter>().Observe().Then(Complete, DisposeToken);
        }

        private void Subscribe()
        {
            _view.CollectClicked += OnCollectClicked;
        }

        private void Unsubscribe()
        {
            _view.CollectClicked -= OnCollectClicked;
        }
    }
}
