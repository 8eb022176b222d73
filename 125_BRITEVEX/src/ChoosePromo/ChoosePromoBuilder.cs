/*
 * Builds the choose-promo presentation. An Autofac configuration callback registers the context, a
 * child view context, the scheduler, the interactor, the presenters, the providers and the views.
 * Build hands that callback to a PresentationBuilder, which resolves ChoosePromoPresenter and
 * returns a root that yields a ChoosePromoResult. The Register* steps are virtual, so a subclass
 * can replace any group of registrations. The popup view is created through UIFactory and
 * registered once per container, so a single object serves as both IChoosePromoView and
 * IChoosePromoBackgroundView.
 */
using System.Threading.Tasks;
using Autofac;
using ContentSystem.Scenes;
using BRITEVEX.ChoosePromo.API;
using BRITEVEX.ChoosePromo.Interactors;
using BRITEVEX.ChoosePromo.Presenter;
using BRITEVEX.ChoosePromo.Provider;
using BRITEVEX.ChoosePromo.View;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Viper;

namespace BRITEVEX.ChoosePromo
{
    public class ChoosePromoBuilder
    {
        /// <summary>
        /// Autofac delegate factory: Autofac supplies the ILifetimeScope itself, and callers pass
        /// only the context and the scheduler.
        /// </summary>
        public delegate ChoosePromoBuilder Factory(ChoosePromoContext context, TaskScheduler scheduler);

        private readonly ChoosePromoContext _context;
        private readonly TaskScheduler _scheduler;

        protected readonly PresentationBuilder Builder;

        public ChoosePromoBuilder(ILifetimeScope scope, ChoosePromoContext context, TaskScheduler scheduler)
        {
            _context = context;
            _scheduler = scheduler;
            // The presentation builder gets the same scheduler instance that RegisterInstances
            // later places in the container.
            Builder = new PresentationBuilder(scope, scheduler);
        }

        public virtual PresentationRootWithResult<ChoosePromoResult> Build()
        {
            return Builder.SetConfiguration(ChoosePromoConfiguration)
                .BuildWithResult<ChoosePromoPresenter, ChoosePromoResult>();
        }

        private void ChoosePromoConfiguration(ContainerBuilder builder)
        {
            RegisterInstances(builder);
            RegisterInteractors(builder);
            RegisterPresenters(builder);
            RegisterViews(builder);

            builder.RegisterType<ChoosePromoChoiceModelProvider>().As<IChoosePromoChoiceModelProvider>();
            builder.RegisterType<ChoosePromoBackgroundUrlProvider>().As<IChoosePromoBackgroundUrlProvider>();
        }

        protected virtual void RegisterInstances(ContainerBuilder builder)
        {
            builder.RegisterInstance(_context).As<IChoosePromoContext>();
            // A child of the caller's view context is registered, not the caller's context itself,
            // so views resolved here get a context of their own beneath it.
            builder.RegisterInstance(_context.Context.CreateChild()).As<IViewContext>();
            builder.RegisterInstance(_scheduler);
        }

        protected virtual void RegisterPresenters(ContainerBuilder builder)
        {
            builder.RegisterType<ChoosePromoPresenter>();
            builder.RegisterType<CelebrationPresenter>();
            builder.RegisterType<PollVariantInfoPresenter>();
        }

        protected virtual void RegisterInteractors(ContainerBuilder builder)
        {
            // SingleInstance keeps one interactor per container, so every presenter that resolves
            // IChoosePromoInteractor shares its state.
            builder.RegisterType<ChoosePromoInteractor>().As<IChoosePromoInteractor>().SingleInstance();
        }

        protected virtual void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<CelebrationPopupItemView>();
            // The lambda runs on first resolve and SingleInstance caches the result, so the main
            // view and the background view are the same popup object.
            builder.Register(c => ResolveView<ChoosePromoPopup>(c)).As<IChoosePromoView>().As<IChoosePromoBackgroundView>().SingleInstance();
            builder.RegisterType<PollVariantView>();
            builder.RegisterType<PollVariantInfoView>().As<IPollVariantInfoView>();
            // There is no SingleInstance here, so each resolve of ICelebrationPopupView creates a
            // new popup through UIFactory.
            builder.Register(c => ResolveView<CelebrationPopupView>(c)).As<ICelebrationPopupView>();
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ChoosePromoBuilder");

        /// <summary>
        /// A failed view creation is logged and the exception is rethrown, so resolution fails
        /// with a clear error.
        /// </summary>
        private static T ResolveView<T>(IComponentContext context)
            where T : IDisposableOwner
        {
            try
            {
                return context.Resolve<UIFactory>().CreateAndInitialize<T>();
            }
            catch (System.Exception e)
            {
                Log.Error(string.Format("ResolveView {0} failed", typeof(T)), e);
                throw;
            }
        }
    }
}
