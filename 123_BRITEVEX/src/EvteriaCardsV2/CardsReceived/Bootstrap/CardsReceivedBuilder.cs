/*
 * Builds the Cards Received feature's Autofac child scope and creates presentations from it. Build
 * disposes any earlier feature scope, opens a new one from the parent scope, fills it through
 * Configuration with the given view context, and builds the facade presenter. BuildInMagicalScope
 * reuses the scope from the last Build to build a CardsReceivedFlowRouter for a show source, so
 * Build has to run first. Both build on the scheduler taken from the thread environment, and
 * Dispose releases the current scope.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.AceChallenge.Bootstrap;
using BRITEVEX.SlotoCardsV2.AceChallenge.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Bootstrap;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Bootstrap;
using BRITEVEX.SlotoCardsV2.API.CardsReceived;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Bootstrap;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Bootstrap;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Bootstrap;
using BRITEVEX.SlotoCardsV2.Completion.Bootstrap;
using BRITEVEX.SlotoCardsV2.ErrorHandling.Bootstrap;
using BRITEVEX.SlotoCardsV2.SetCompletion.Bootstrap;
using BRITEVEX.SlotoCardsV2.ShinyChallenge.Interactor;
using BRITEVEX.SlotoCardsV2.ShinyChallenge.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.Bootstrap;
using Monosyne.Threading;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Bootstrap
{
    public class CardsReceivedBuilder : ICardsReceivedBuilder, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CardsReceivedController");

        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;

        /// <summary>
        /// Scope of the feature currently built: null until the first Build, replaced by each later
        /// Build and disposed by Dispose.
        /// </summary>
        private ILifetimeScope _featureRootScope;

        public CardsReceivedBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(ICardsReceivedContext context)
        {
            // Only one feature scope lives at a time; disposing the previous one releases the
            // disposable components it resolved before the new scope takes its place.
            _featureRootScope?.Dispose();
            _featureRootScope = _parentScope
                .BeginLifetimeScope(builder => Configuration(builder, context));

            return new PresentationBuilder(_featureRootScope, _scheduler)
                .Build<CardsReceivedFacadePresenter>();
        }

        /// <summary>
        /// Without a prior Build there is no scope to build in, so this logs an error and returns
        /// null, and the caller gets no presentation.
        /// </summary>
        public PresentationRoot BuildInMagicalScope(ICardsReceivedShowContext showContext)
        {
            if (_featureRootScope == null)
            {
                Log.Error("CardsReceived feature wasn't run!");
                return null;
            }

            // Only the show context's Source reaches the router; the rest of the show context is
            // not used.
            var parameter = new CardsReceivedFlowRouter.Parameters(showContext.Source);
            return new PresentationBuilder(_featureRootScope, _scheduler)
                .BuildWithParam<CardsReceivedFlowRouter, CardsReceivedFlowRouter.Parameters>(parameter);
        }

        public void Dispose()
        {
            _featureRootScope?.Dispose();
        }

        /// <summary>
        /// In Autofac the last registration of a service becomes its default, so the order of these
        /// calls decides which implementation wins when two configurations register the same
        /// service.
        /// </summary>
        private void Configuration(ContainerBuilder builder, ICardsReceivedContext context)
        {
            // === Basic === //
            ViperConfiguration.ConfigureBuilder(builder);

            // === Common === //
            AlbumCommonConfiguration.ConfigureBuilder(builder);
            AceChallengeConfiguration.ConfigureBuilder(builder);
            SlotoCardsCompletionConfiguration.ConfigureBuilder(builder);
            SetCompletionConfiguration.ConfigureBuilder(builder);
            AlbumCompletedConfiguration.ConfigureBuilder(builder);

            // === Feature entry point === //
            builder.RegisterInstance(context.ViewContext).As<IViewContext>().ExternallyOwned();

            // === For each mode === //
            CardsReceivedCommonConfiguration.ConfigureFeatureScope(builder);
            // Mode-specific feature registrations follow the common ones, so a mode can replace a
            // common default for a service both register.
            CardsReceivedRegularScopeConfiguration.ConfigureFeatureScope(builder);
            ClansCRSConfiguration.ConfigureFeatureScope(builder);
            CardsReceivedAccumulationScopeConfiguration.ConfigureFeatureScope(builder);
            
            // Error handling is configured after all mode scopes, so its registrations win over
            // any earlier registration of the same service.
            SlotoCardsV2ErrorHandlingConfiguration.ConfigureBuilder(builder);

            #region Per module component registrations

            // === Common === //
            builder.RegisterType<GetAceChallengeViewDataCommand>().As<IGetAceChallengeViewDataCommand>();
            builder.RegisterType<GetAceSpinsCommand>().As<IGetAceSpinsCommand>();
            builder.RegisterType<GetTotalAceSpinsCommand>().As<IGetTotalAceSpinsCommand>();

            // === Regular === //
            builder.RegisterType<ShinyChallengePresenter>();
            // Presenters registered without As are resolvable only by their own class, not through
            // an interface.
            builder.RegisterType<ShinyChallengeInteractor>().As<IShinyChallengeInteractor>();
            builder.RegisterType<GalleryRouterPresenter>();
            builder.RegisterType<ShinyChallengeRouterPresenter>();
            builder.RegisterType<AnalyticsRouterPresenter>();

            #endregion
        }
    }
}
