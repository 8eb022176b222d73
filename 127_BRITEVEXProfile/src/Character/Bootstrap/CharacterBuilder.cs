/*
 * Builds the character-change presentation from the parent lifetime scope. The configuration
 * registers the request parameter, the root presenter, the interactor and the profile service, and
 * the caller receives the CharacterModel the root presenter completes with. The presentation
 * builder also gets the thread environment's task scheduler.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Profile.Character.Interactor;
using BRITEVEX.Profile.Character.Presenter;
using BRITEVEX.Profile.Common.Service;
using BRITEVEX.Viper;

namespace BRITEVEX.Profile.Character.Bootstrap
{
    public class CharacterBuilder : ICharacterBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly System.Threading.Tasks.TaskScheduler _scheduler;
        private CharacterParam _characterParam;

        public CharacterBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRootWithResult<CharacterModel> Build(CharacterParam characterParam)
        {
            // The parameter is kept in a field because ProfileConfiguration reads it when
            // registering. A later Build call overwrites it.
            _characterParam = characterParam;
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(ProfileConfiguration)
                .BuildWithResult<CharacterRootPresenter, CharacterModel>();
        }

        private void ProfileConfiguration(ContainerBuilder builder)
        {
            // ExternallyOwned keeps the container from disposing the caller's parameter object.
            builder.RegisterInstance(_characterParam).ExternallyOwned();
            builder.RegisterType<CharacterRootPresenter>();
            builder.RegisterType<CharacterInteractor>().As<ICharacterInteractor>();
            builder.RegisterType<ProfileService>().As<IProfileService>();
        }
    }
}
