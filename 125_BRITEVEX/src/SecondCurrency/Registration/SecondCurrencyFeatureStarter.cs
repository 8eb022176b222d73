/*
 * Starts and stops the SecondCurrency feature by attaching a single root controller to the module
 * orchestrator. Start resolves the controller factory from the orchestrator's component context,
 * builds a SecondCurrencyRootController bound to the orchestrator's root view context and
 * registers it. Dispose unregisters that controller and clears the field, so a later Start would
 * build a fresh one.
 */
using Autofac;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SecondCurrency.Controller;
using System;

namespace BRITEVEX.SecondCurrency.Registration
{
	public class SecondCurrencyFeatureStarter : IModuleStartable, IDisposable
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(SecondCurrencyFeatureStarter));
		private readonly ModulesOrchestrator _modulesOrchestrator;
		/// <summary>
		/// Null until Start builds the controller and again after Dispose; the null check in both
		/// methods relies on this.
		/// </summary>
		private ControllerBase _secondCurrencyRootController;

		public SecondCurrencyFeatureStarter(ModulesOrchestrator modulesOrchestrator)
		{
			_modulesOrchestrator = modulesOrchestrator;
		}

		#region IModuleStartable Members

		public void Start()
		{
			Log.Info("Start SecondCurrency module");
			// Guards against a second Start adding a duplicate root controller to the
			// orchestrator.
			if (_secondCurrencyRootController == null)
			{
				var componentsFactory = _modulesOrchestrator.ComponentContext.Resolve<ControllerFactory>();
				_secondCurrencyRootController = componentsFactory.CreateEx<SecondCurrencyRootController>()
					.WithContext(_modulesOrchestrator.RootViewContext)
					.Build();
				_modulesOrchestrator.AddController(_secondCurrencyRootController);
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			if (_secondCurrencyRootController != null)
			{
				_modulesOrchestrator?.RemoveController(_secondCurrencyRootController);
				// Clearing the reference lets Start rebuild the controller and makes a repeated
				// Dispose do nothing.
				_secondCurrencyRootController = null;
			}
		}

		#endregion
	}
}
