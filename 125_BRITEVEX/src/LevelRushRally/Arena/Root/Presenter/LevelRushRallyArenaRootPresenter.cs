/*
 * Entry presenter for the arena feature. It locks the view context taken from the arena context
 * and keeps the locked context as its own. It then runs the loading presenter and, depending on
 * the loading result, either the arena presenter or an error presenter. After that it completes.
 * Every child is built through ConfigurePresenter, which hands the child the locked context and
 * the arena context. The locked context is disposed when this presenter is disposed.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.Arena.Loading.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using Unit = Monosyne.Unit;

namespace BRITEVEX.LevelRushRally.Arena.Root.Presenter
{
    public class LevelRushRallyArenaRootPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly ILevelRushRallyArenaContext _arenaContext;

        /// <summary>
        /// Owned by this presenter and disposed in OnDispose. It stays null until Lock returns, so
        /// the null-conditional dispose covers disposal before that happens.
        /// </summary>
        private IViewContext _childViewContext;

        public LevelRushRallyArenaRootPresenter(ILevelRushRallyArenaContext context)
        {
            _arenaContext = context;
            _viewContext = context.ViewContext;
        }

        protected override Task OnInitialize()
        {
            // The context returned by Lock flows into SaveLockedViewContext. That step must come
            // before any AddChild, because ConfigurePresenter registers this field.
            Observable.FromAsync(() => _viewContext.Lock(DisposeToken))
                      .Then(SaveLockedViewContext, DisposeToken)
                      .Then(LoadStateAndAssets, DisposeToken)
                      .Then(TryStartArenaFlow, DisposeToken)
                      .Then(CloseFeature, DisposeToken)
                      .Catch(OnException, Unit.Nothing, DisposeToken);

            return Core.Utils.TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            _childViewContext?.Dispose();
        }

        private void SaveLockedViewContext(IViewContext viewContext)
        {
            _childViewContext = viewContext;
        }

        private async Task<bool> LoadStateAndAssets(Unit unit)
        {
            // The loading presenter's boolean result decides the next step in TryStartArenaFlow.
            bool isLoaded = await AddChild<LevelRushRallyArenaLoadingPresenter>(ConfigurePresenter).ObserveWithResult();
            
            return isLoaded;
        }

        private async Task<Unit> TryStartArenaFlow(bool isLoaded)
        {
            // A false loading result shows the error screen in the locked context too.
            if (isLoaded)
            {
                await AddChild<LevelRushRallyArenaPresenter>(ConfigurePresenter)
                    .Observe();
            }
            else
            {
                await AddChild<ErrorPresenter>(ConfigurePresenter)
                    .Observe();
            }

            return Unit.Nothing;
        }

        private void CloseFeature()
        {
            Complete();
        }

        private void OnException(Exception exception)
        {
            AddChild<ErrorPresenter, Exception>(exception, ConfigurePresenter)
                .Observe()
                .Then(Complete, DisposeToken);
        }

        /// <summary>
        /// ExternallyOwned stops the child's Autofac scope from disposing these instances when that
        /// scope ends. The locked context stays owned by this presenter, and the arena context
        /// stays owned by whoever supplied it.
        /// </summary>
        private void ConfigurePresenter(ContainerBuilder builder)
        {
            builder.RegisterInstance(_childViewContext)
                   .As<IViewContext>()
                   .ExternallyOwned();
            
            builder.RegisterInstance(_arenaContext)
                   .As<ILevelRushRallyArenaContext>()
                   .ExternallyOwned();
        }
    }
}
