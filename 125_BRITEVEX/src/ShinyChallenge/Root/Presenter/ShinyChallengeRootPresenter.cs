/*
 * Runs the shiny challenge screen as a parent presenter. On initialize it writes the context into
 * storage and starts a chain: lock the view context, keep the locked child context, run a loading
 * child, then run the challenge child if loading succeeded, and complete afterward. Any exception
 * in the chain shows an error child, which completes this presenter when it finishes. Child
 * containers get their dependencies from Configuration, which registers the locked view context,
 * the skin chosen by album id, and one view object exposed under three view interfaces.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Challenge.Presenter;
using BRITEVEX.ShinyChallenge.Challenge.View;
using BRITEVEX.ShinyChallenge.Common.Interactor;
using BRITEVEX.ShinyChallenge.Common.View;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.SkinProvider;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.Skins;
using BRITEVEX.ShinyChallenge.Loading.Presenter;
using BRITEVEX.ShinyChallenge.Cards.View;
using BRITEVEX.ShinyChallenge.Timer.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.ShinyChallenge.Root.Presenter
{
    class ShinyChallengeRootPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ShinyChallengeRootPresenter));
        private readonly IShinyChallengeContext _shinyChallengeContext;
        private readonly IShinyChallengeStorageMutator _shinyChallengeStorageMutator;
        private readonly IShinyChallengeSkinBuilderProvider _skinBuilderProvider;
        /// <summary>
        /// Holds the context returned by the lock and stays null until the lock finishes. It is
        /// registered as externally owned, so this presenter disposes it in OnDispose.
        /// </summary>
        private IViewContext _childViewContext;

        public ShinyChallengeRootPresenter(
            IShinyChallengeContext shinyChallengeContext,
            IShinyChallengeStorageMutator shinyChallengeStorageMutator,
            IShinyChallengeSkinBuilderProvider skinBuilderProvider)
        {
            _shinyChallengeContext = shinyChallengeContext;
            _shinyChallengeStorageMutator = shinyChallengeStorageMutator;
            _skinBuilderProvider = skinBuilderProvider;
        }

        protected override Task OnInitialize()
        {
            // Init storage with new cards value
            _shinyChallengeStorageMutator.UpdateStateFromContext(_shinyChallengeContext);
            
            // The chain is not awaited, so OnInitialize returns at once. Every step takes
            // DisposeToken, so disposing the presenter stops the steps still pending. The order
            // matters: LoadGame's Configuration registers _childViewContext, which
            // SaveLockedViewContext must have set first, or a null instance would be registered.
            Observable.FromAsync(() => _shinyChallengeContext.ViewContext.Lock(DisposeToken))
                .Then(SaveLockedViewContext, DisposeToken)
                .Then(LoadGame, DisposeToken)
                .Then(ShowGame, DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);

            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            // The null check covers disposal before the lock finished, when no child context was
            // saved.
            _childViewContext?.Dispose();
        }

        private void SaveLockedViewContext(IViewContext viewContext)
        {
            _childViewContext = viewContext;
        }

        private Task<bool> LoadGame(Unit unit)
        {
            return AddChild<ShinyChallengeLoadingPresenter>(Configuration)
                .ObserveWithResult();
        }

        private Task<Unit> ShowGame(bool isGameLoaded)
        {
            // A failed load completes the presenter without showing the challenge and hands
            // Unit.Nothing on, so the outer chain ends normally.
            if (!isGameLoaded)
            {
                Complete();
                Log.Info($"Shiny challenge not loaded. {_shinyChallengeContext.NewCardsAmount} new cards. Shiny album: {_shinyChallengeContext.ShinyAlbumId}");
                return Task.FromResult(Unit.Nothing);
            }
            
            Log.Info($"Shiny challenge open with {_shinyChallengeContext.NewCardsAmount} new cards. Shiny album: {_shinyChallengeContext.ShinyAlbumId}");
            // Errors from the challenge child are caught here as well, so they also reach OnError.
            // When the child finishes normally, this presenter completes.
            return AddChild<ShinyChallengePresenter>(Configuration)
                .Observe()
                .Then(Complete, DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);
        }

        private void OnError(Exception exception)
        {
            Log.Error("Shiny challenge error", exception);
            // The error child gets only the view context registration, with no skin or challenge
            // view, because it needs neither.
            AddChild<ErrorPresenter, Exception>(exception, ViewContextConfiguration)
                .Observe()
                .Then(Complete, DisposeToken);
        }

        private void Configuration(ContainerBuilder builder)
        {
            ViewContextConfiguration(builder);
            SkinConfiguration(builder);
            ViewConfiguration(builder);
        }

        private void ViewContextConfiguration(ContainerBuilder builder)
        {
            // ExternallyOwned keeps Autofac from disposing the shared context when a child scope
            // ends, since OnDispose here owns it.
            builder
                .RegisterInstance(_childViewContext)
                .As<IViewContext>()
                .ExternallyOwned();
        }

        private void SkinConfiguration(ContainerBuilder builder)
        {
            _skinBuilderProvider
                .GetSkinBuilder(_shinyChallengeContext.ShinyAlbumId)
                .Register(builder, typeof(ShinyChallengeRootPresenter));
        }

        private void ViewConfiguration(ContainerBuilder builder)
        {
            // The view is created when it is first resolved, at the scene index given by the
            // resolved skin. That is why SkinConfiguration must also run in the same container.
            // Because one registration serves all three interfaces, the challenge, cards and timer
            // views in a ShinyChallengePresenter scope are one object.
            builder
                .Register(ctx =>
                {
                    var shinyChallengeSkin = ctx.Resolve<IShinyChallengeSkin>();
                    return ctx.CreateView<ShinyChallengeView, MultiSceneResourceAttribute>(null, shinyChallengeSkin.ShinyChallengeViewSceneIndex);
                })
                .As<IShinyChallengeView>()
                .As<IShinyChallengeCardsView>()
                .As<IShinyChallengeTimerView>()
                .InScopeOf<ShinyChallengePresenter>();
        }
    }
}
