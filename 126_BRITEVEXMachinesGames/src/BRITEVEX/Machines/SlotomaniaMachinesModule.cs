using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Slots;

namespace BRITEVEX.Machines
{
	public class SlotomaniaMachinesModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			// ExternallyOwned means disposing the lifetime scope never disposes this factory.
			builder.RegisterType<PririTixSm>().Named<IPririTix>("PririTix")
				.ExternallyOwned()
				.InstancePerLifetimeScope();

			builder.RegisterType<MiniGameFactorySm>()
				.Named<IMiniGameFactory>("MiniGameFactory")
				.InstancePerLifetimeScope();

			builder.RegisterType<SMGameIdComparer>().As<ISlotIdComparer>()
				.InstancePerLifetimeScope();
			// Same name as PririTixSm: Autofac returns the last registration, so a single named
			// lookup yields PririTixShared; collection lookups yield both.
			builder.RegisterType<PririTixShared>().Named<IPririTix>("PririTix")
				.ExternallyOwned()
				.InstancePerLifetimeScope();

			// Later registration overrides MiniGameFactorySm for single lookups.
			builder.RegisterType<MiniGameFactoryShared>()
				.Named<IMiniGameFactory>("MiniGameFactory")
				.InstancePerLifetimeScope();

		}
	}
}
