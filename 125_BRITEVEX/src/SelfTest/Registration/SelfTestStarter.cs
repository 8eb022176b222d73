/*
 * Creates the self-test controller when the module starts and adds it to the orchestrator. The
 * controller is built on the calling thread, while AddController is marshalled through the thread
 * environment. Dispose does nothing, so the added controller is not removed here.
 */
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using System;

namespace BRITEVEX.SelfTest.Registration
{
    public class SelfTestStarter : IModuleStartable, IDisposable
    {
		private readonly ModulesOrchestrator _modulesOrchestrator;
		private readonly IThreadEnvironment _threadEnvironment;

		private SelfTestMachineController _selfTestMachineController;

		public SelfTestStarter(ModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
		{
			_modulesOrchestrator = modulesOrchestrator;
			_threadEnvironment = threadEnvironment;
		}

		public void Start()
		{
			var componentsFactory = _modulesOrchestrator.ComponentContext.Resolve<ControllerFactory>();
			_selfTestMachineController = componentsFactory.CreateEx<SelfTestMachineController>()
				.Build();

			// MarshalAsync is not awaited, so Start returns before the controller is added.
			_threadEnvironment.MarshalAsync(() => _modulesOrchestrator.AddController(_selfTestMachineController));
		}

		public void Dispose()
		{
		}
	}
}
