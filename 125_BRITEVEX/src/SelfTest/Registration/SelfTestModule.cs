/*
 * Registers the self-test controller and its starter with Autofac, both as externally owned so the
 * container does not dispose them. The starter is exposed as an IModuleStartable.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SelfTest;

namespace BRITEVEX.SelfTest.Registration
{
	public class SelfTestModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder.RegisterType<SelfTestMachineController>()
								   .ExternallyOwned();
			builder.RegisterType<SelfTestStarter>()
								   .As<IModuleStartable>()
								   .ExternallyOwned();
		}
	}
}
