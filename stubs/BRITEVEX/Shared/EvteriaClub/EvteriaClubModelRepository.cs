// Stand-in for the framework's club model store of the session (BRITEVEX.Shared.EvteriaClub): keeps the model it is given;
// registered by its module with the command that makes the model.
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Shared.EvteriaClub.Command;

namespace BRITEVEX.Shared.EvteriaClub
{
    public class EvteriaClubModelRepository : IEvteriaClubModelRepositoryProvider, IEvteriaClubModelRepositorySaver
    {
        private EvteriaClubModel _model;

        public bool IsEmpty => _model == null;

        public void SetEvteriaClubModel(EvteriaClubModel model) => _model = model;
    }

    public class EvteriaClubModelRepositoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<EvteriaClubModelRepository>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<InitEvteriaClubModelRepositoryCommand>().AsSelf();
        }
    }
}
