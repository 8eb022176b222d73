/*
 * Runs the lose popup for the bomb screen. It fills the popup's image slots with web images,
 * attaches the rewards layout and shows the popup modally. The animation starts after a short
 * delay, and the presenter completes on its own after a longer one. Initialization starts an async
 * chain that goes InitPopup, then ShowPopup, then Complete, and any exception in the chain goes to
 * ShowError. Every web image node it creates is kept in a list so that disposal can detach and
 * delete it.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.LoseScreen.Presenter
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using Autofac;
    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Scene.V3;
    using SF.Common;
    using SF.Common.Network;
    using SF.Common.Time;
    using SF.Common.UI;
    using SF.Common.UI.Controls.V3;
    using BRITEVEX.ElevatorMiniGame.Game.BombScreen.Common.Assets;
    using BRITEVEX.ElevatorMiniGame.Game.BombScreen.LoseScreen.View;
    using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
    using BRITEVEX.ElevatorMiniGame.Game.Rewards.Presenter;
    using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;
    using BRITEVEX.Viper;
    using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

    #endregion

    internal class ElevatorMiniGameLosePresenter : PresenterBase<Unit>
    {
        private readonly IElevatorMiniGameLosePopup _popup;
        private readonly IViewContext _viewContext;
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
        private readonly IWebImageLoader _webImageLoader;
        private readonly IDelayWrapper _delayWrapper;

        /// <summary>
        /// Milliseconds after the popup is shown before StartAnimation is called.
        /// </summary>
        private const int _animationDelay = 800;
        /// <summary>
        /// Milliseconds after which the presenter completes itself, even if the player never closes
        /// the popup.
        /// </summary>
        private const int _popupDelay = 2700;
        /// <summary>
        /// Every WebImageNode this presenter adds, kept so that DisposeDynamicImages can remove it
        /// again.
        /// </summary>
        private List<WebImageNode> _webImageNodes = new List<WebImageNode>();

        public ElevatorMiniGameLosePresenter(
            IElevatorMiniGameLosePopup popup,
            IViewContext viewContext,
            IElevatorMiniGameDynamicAssetsManager assetsManager,
            IWebImageLoader webImageLoader,
            IDelayWrapper delayWrapper)
        {
            _popup = popup;
            _viewContext = viewContext;
            _assetsManager = assetsManager;
            _webImageLoader = webImageLoader;
            _delayWrapper = delayWrapper;
        }

        /// <summary>
        /// Returns a finished task right away, while the popup flow goes on in the chain started
        /// here.
        /// </summary>
        protected override Task OnInitialize()
        {
            this.FromAsync(InitPopup)
                .Then(ShowPopup)
                .Then(Complete)
                .Catch(ShowError);
            return Task.FromResult(Unit.Nothing);
        }

        private Task<Unit> InitPopup()
        {
            // With no popup, the slots and layout are skipped and the chain moves straight on to
            // ShowPopup.
            if (_popup != null)
            {
                InitDynamicImages();
                InitLayout();
            }

            return Task.FromResult(Unit.Nothing);
        }

        private void InitDynamicImages()
        {
            // The slot index doubles as the asset index, so container 0 gets the lose image for
            // index 0, container 1 gets the image for index 1, and so on.
            for (int i = 0; i < _popup.DynamicImagesContainers.Count(); i++)
            {
                ContainerNode imageContainer = _popup.DynamicImagesContainers[i];

                InitDynamicImage(imageContainer, i);
            }
        }
#region ============================= Bottom layout =============================

        private void InitLayout()
        {
            // Registers the popup in the child scope as the rewards holder, so the rewards
            // presenter works against this popup.
            AddChild<ElevatorLayoutRewardsComponentPresenter>(
                c =>
                {
                    c.RegisterInstance(_popup).As<ILayoutRewardsComponentHolder>();
                });
        }
#endregion //============================= Bottom layout =============================

#region ============================= Dynamic images =============================

        private void InitDynamicImage(ContainerNode container, int index)
        {
            string imageUrl = _assetsManager.GetIndexedPopupAsset(index, ElevatorPopupsDynamicAssetsNames.LosingPopupPrefix);

            var image = new WebImageNode(_popup.SceneGame, _webImageLoader, true);
            image.Url = imageUrl;

            _webImageNodes.Add(image);
            container.AddChild(image);
        }

#endregion //============================= Dynamic images =============================

        private async Task<Unit> ShowPopup()
        {
            using (IViewContext viewContext = _viewContext.CreateChild())
            {
                Task<Core.OperationResult<Unit>> showPopupTask =
                    viewContext.ShowModal(_popup, DisposeToken);

                Task animationTask =
                    this.FromAsync(() => Delay(_animationDelay))
                        .Then(_popup.StartAnimation);

                // After _popupDelay the presenter completes itself, which is one of the two ways
                // the wait below can end.
                Task autoclose = this.FromAsync(() => Delay(_popupDelay))
                                     .Then(Complete);

                // Waits for the modal to close or for the auto-close, whichever comes first, and
                // also for the animation step. For example, if the player closes the popup at 500
                // ms, the await still lasts until the 800 ms delay has passed and StartAnimation
                // has returned.
                await Task.WhenAll(Task.WhenAny(showPopupTask, autoclose), animationTask);
            }

            return Unit.Nothing;
        }

        private async Task<Unit> Delay(int delay)
        {
            await _delayWrapper.Delay(delay, CancellationToken.None);
            return Unit.Nothing;
        }

        private void ShowError(Exception exception)
        {
            AddChild<ErrorPresenter, Exception>(exception);
        }

        private void DisposeDynamicImages()
        {
            foreach (var webImageNode in _webImageNodes)
            {
                // A node is removed only if it is still attached, and one with no parent is
                // skipped. The list is emptied in either case.
                var parentNode = (ContainerNode) webImageNode.Parent;
                if (parentNode != null)
                {
                    parentNode.RemoveChild(webImageNode, ComponentRemoveMode.Delete);
                }
            }

            _webImageNodes.Clear();
        }

        protected override void OnDispose()
        {
            DisposeDynamicImages();
        }
    }
}
