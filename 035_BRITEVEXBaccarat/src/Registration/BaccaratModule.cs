/*
 * Autofac registrations for the Baccarat feature. Context, starters, controllers, views and popups
 * are ExternallyOwned, so the container creates them but never disposes them. The API and the
 * service live once per lifetime scope tagged Authenticated. Resource providers and configs are
 * keyed by an integer, and the two activator classes hand out delegates that resolve them by that
 * key at runtime.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Baccarat.ActionStarter;
using BRITEVEX.Baccarat.API;
using BRITEVEX.Baccarat.Context;
using BRITEVEX.Baccarat.Controller;
using BRITEVEX.Baccarat.Service;
using BRITEVEX.Baccarat.UI;
using BRITEVEX.Baccarat.UI.View;
using BRITEVEX.Orchestrator.Registration;
using System.Collections.Generic;
using BRITEVEX.Baccarat.Config;

namespace BRITEVEX.Baccarat.Registration
{
	public class BaccaratModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder
				.RegisterType<BaccaratContext>()
				.As<IBaccaratContext>()
				.ExternallyOwned();

			builder
				.RegisterType<BaccaratActionStarter>()
				.As<IBaccaratActionStarter>()
				.ExternallyOwned();

			builder
				.RegisterType<BaccaratModuleStarter>()
				.As<IFeatureModuleStartable>()
				.ExternallyOwned();

			builder
				.RegisterType<BaccaratRootController>()
				.ExternallyOwned();

			builder
				.RegisterType<BaccaratGameController>()
				.ExternallyOwned();

			builder
				.RegisterType<BaccaratInfoController>()
				.ExternallyOwned();

			// One instance is shared per Authenticated scope, and resolving outside such a scope
			// fails. The service keeps the last bet names between calls, so every consumer in the
			// scope sees the same list.
			builder
				.RegisterType<BaccaratApi>()
				.As<IBaccaratApi>()
				.InstancePerMatchingLifetimeScope("Authenticated");

			builder
				.RegisterType<BaccaratService>()
				.As<IBaccaratService>()
				.InstancePerMatchingLifetimeScope("Authenticated");

			
			builder
				.RegisterType<BaccaratGameView>()
				.ExternallyOwned();

			builder
				.RegisterType<BaccaratInfoView>()
				.ExternallyOwned();

			builder
				.RegisterType<BaccaratRulesView>()
				.ExternallyOwned();

			builder
				.RegisterType<BaccaratCardView>()
				.ExternallyOwned();

			builder
				.RegisterType<BaccaratWinPopup>()
				.ExternallyOwned();

			builder
				.RegisterType<BaccaratLosePopup>()
				.ExternallyOwned();

			// These predicates match constructor parameters by both type and name, so renaming tag
			// or resourceId stops the values from being injected.
			builder
				.RegisterType<BaccaratGameResourceProvider>()
				.WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "tag", (pi, ctx) => "Baccarat_Queen")
				.WithParameter((pi, ctx) => pi.ParameterType == typeof(int) && pi.Name == "resourceId", (pi, ctx) => 491)
				.Keyed<IBaccaratGameResourceProvider>(242);

			// IComponentContext is resolved here so the delegate holds a context that stays usable
			// after this registration lambda returns, instead of capturing the temporary c.
			builder.Register(c =>
			{
				var context = c.Resolve<IComponentContext>();

				return new BaccaratResourceActivator(key => context.ResolveKeyed<IBaccaratGameResourceProvider>(key));
			});
			builder.Register(c =>
			{
				var context = c.Resolve<IComponentContext>();

				return new BaccaratConfigActivator(k => context.ResolveKeyed<IBaccaratConfig>(k));
			});
			// Registered under key 242, the same key as the resource provider above, so one key
			// selects both the config and the resources through the two activators.
			builder.Register(k=>new BaccaratConfig(8, 77, new Dictionary<int, int>{{8,1}, {17, 2}, {27, 3}, {38, 4}, {50, 5}, {63, 6}, {77, 7}})).Keyed<IBaccaratConfig>(242);
		}
	}
}
