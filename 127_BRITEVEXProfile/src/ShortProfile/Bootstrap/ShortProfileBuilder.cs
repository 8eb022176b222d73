/*
 * Builds a separate presentation for one short-profile request. Build stores the request
 * parameters and hands ProfileConfiguration to the PresentationBuilder. That configuration
 * registers the parameters, the root presenter, the short-profile interactor and the profile
 * service in the presentation's container.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Profile.Common.Service;
using BRITEVEX.Profile.ShortProfile.Interactor;
using BRITEVEX.Profile.ShortProfile.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.Profile.ShortProfile.Bootstrap
{
    public class ShortProfileBuilder : IShortProfileBuilder
    {
        private readonly TaskScheduler _scheduler;
        private readonly ILifetimeScope _parentScope;
        /// <summary>
        /// Set by every Build and read by ProfileConfiguration, so the parameters registered are
        /// those of the latest Build call.
        /// </summary>
        private ShortProfileGettingParams _profileGettingParams;

        public ShortProfileBuilder(
            ILifetimeScope parentScope,
            IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRootWithResult<ShortProfileInfoList> Build(ShortProfileGettingParams profileGettingParams)
        {
            _profileGettingParams = profileGettingParams;

            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(ProfileConfiguration)
                .BuildWithResult<ShortProfileRootPresenter, ShortProfileInfoList>();
        }

        private void ProfileConfiguration(ContainerBuilder builder)
        {
            builder
                .RegisterInstance(_profileGettingParams)
                .ExternallyOwned();

            builder
                .RegisterType<ShortProfileRootPresenter>();

            builder
                .RegisterType<ShortProfileInteractor>()
                .As<IShortProfileInteractor>();

            builder
                .RegisterType<ProfileService>()
                .As<IProfileService>();
        }
    }
}
