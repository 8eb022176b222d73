/*
 * Registers the main screen's interactors and presenters with an Autofac builder. The progress
 * paginator and video presenters get their views through TryResolve, so a missing view
 * registration yields null rather than a resolution failure. Both presenters then skip their setup
 * when the view is null.
 */
using Autofac;
using Autofac.Core;

using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.FeatureInfoMain.Interactor;
using BRITEVEX.FeatureInfo.FeatureInfoMain.Presenter;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Bootstrap
{
    public static class FeatureInfoConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder
                .RegisterType<PaginatorInteractor>()
                .As<IPaginatorInteractor>();
            
            builder
                .RegisterType<FeatureInfoContentInteractor>()
                .As<IFeatureInfoContentInteractor>();
            
            builder
                .RegisterType<FeatureInfoVideoContentInteractor>()
                .As<IFeatureInfoVideoContentInteractor>();

            builder
                .RegisterType<PaginatorPresenter>();
            
            // The predicate matches only the view parameter, and other constructor parameters
            // resolve as usual. If IFeatureInfoProgressPaginatorView is not registered, TryResolve
            // returns false and null is passed.
            builder
                .RegisterType<ProgressPaginatorPresenter>()
                .WithParameter(
                    new ResolvedParameter(
                        (info, context) => info.ParameterType == typeof(IFeatureInfoProgressPaginatorView),
                        (info, context) => {
                            IFeatureInfoProgressPaginatorView value;
                            context.TryResolve(out value);
                            return value;
                        }
                    )
                );

            builder
                .RegisterType<FeatureInfoContentPresenter>();

            // Same optional-view pattern for the video button view. Without that view, the video
            // presenter does nothing on initialize and OnDispose skips unsubscribing.
            builder
                .RegisterType<FeatureInfoVideoContentPresenter>()
                .WithParameter(
                    new ResolvedParameter(
                        (info, context) => info.ParameterType == typeof(IFeatureInfoVideoContentView),
                        (info, context) => {
                            IFeatureInfoVideoContentView value;
                            context.TryResolve(out value);
                            return value;
                        }
                    )
                );
            
            builder
                .RegisterType<FeatureInfoPresenter>();
        } 
    }
}
