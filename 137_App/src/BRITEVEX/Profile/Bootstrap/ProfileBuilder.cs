/*
 * Builds the profile editor as a presentation in a child scope of the parent scope. Build stores
 * the opening params in a field. PresentationBuilder then calls ProfileConfiguration, which reads
 * that field, to register the params, presenters, services and views, and builds a
 * ProfileRootPresenter whose result is a ProfileOpeningResult. The scheduler taken from the thread
 * environment is given to every builder.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.AvatarsGallery.Presenter;
using BRITEVEX.Profile.AvatarsGallery.View;
using BRITEVEX.Profile.Common;
using BRITEVEX.Profile.Common.Presenter;
using BRITEVEX.Profile.Common.Service;
using BRITEVEX.Profile.Common.Storage;
using BRITEVEX.Profile.Common.View;
using BRITEVEX.Profile.Profile.Interactor;
using BRITEVEX.Profile.Profile.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using SF.Common.UI;

namespace BRITEVEX.Profile.Bootstrap
{
    /// <summary>
    /// Builds the profile editor's presentation in its own child scope: the opening decision, the profile's assets, the
    /// editor with its avatar gallery (one view, storage and interactor for the editor) and its error popups, shown on
    /// the caller's view context.
    /// </summary>
    public class ProfileBuilder : IProfileBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly System.Threading.Tasks.TaskScheduler _scheduler;
        /// <summary>
        /// Null until the first Build; ProfileConfiguration reads it, so it must be set before the
        /// configuration runs.
        /// </summary>
        private ProfileOpeningParams _openingParams;

        public ProfileBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRootWithResult<ProfileOpeningResult> Build(ProfileOpeningParams openingParams)
        {
            _openingParams = openingParams;
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(ProfileConfiguration)
                .BuildWithResult<ProfileRootPresenter, ProfileOpeningResult>();
        }

        private void ProfileConfiguration(ContainerBuilder builder)
        {
            // ExternallyOwned keeps the scope from disposing these instances when it ends; the
            // caller who made the params owns them.
            builder.RegisterInstance(_openingParams).ExternallyOwned();
            // View context and condition are also registered on their own, so components can take
            // them without the whole params.
            builder.RegisterInstance(_openingParams.ViewContext).As<IViewContext>().ExternallyOwned();
            builder.RegisterInstance(_openingParams.Condition).As<IProfileOpeningCondition>().ExternallyOwned();

            // Presenters are registered as their own types, each resolved with Autofac's default
            // of a new instance per resolve.
            builder.RegisterType<ProfileRootPresenter>();
            builder.RegisterType<ProfileLoadingPresenter>();
            builder.RegisterType<ProfilePresenter>();
            builder.RegisterType<AvatarsGalleryPresenter>();
            builder.RegisterType<ProfileLoadErrorPresenter>();
            builder.RegisterType<ProfileSaveErrorPresenter>();

            // Services are resolved through their interfaces, so a component sees only the
            // contract.
            builder.RegisterType<ProfileService>().As<IProfileService>();
            builder.RegisterType<ProfileOpeningInteractor>().As<IProfileOpeningInteractor>();
            builder.RegisterType<ProfileAssetsLoader>().As<IProfileAssetsLoader>();
            builder.RegisterType<ProfileNameFilter>().As<IProfileNameFilter>();

            // The editor and its gallery share the view, the edited name and avatar, and the interactor.
            builder.RegisterType<ProfileStorage>().As<IProfileStorage>().As<IProfileStorageMutator>()
                .InScopeOf(typeof(ProfilePresenter));
            builder.RegisterType<ProfileInteractor>().As<IProfileInteractor>()
                .InScopeOf(typeof(ProfilePresenter));
            // Created through CreateView by a lambda; one instance serves both view interfaces.
            builder.Register(c => c.CreateView<ProfileView>())
                .As<IProfileView>()
                .As<IAvatarsGalleryView>()
                .InScopeOf(typeof(ProfilePresenter));

            // With no scope given, each resolve of the error popup builds a new one.
            builder.Register(c => c.CreateView<GenericErrorPopup>()).As<IGenericErrorPopup>();
        }
    }
}
