/*
 * Registers the ace challenge types with an Autofac container builder. ConfigureBuilder makes the
 * interactor, service and both storages single instances, so every consumer shares one object,
 * while the presenters, view data builder and asset command get a new instance on each resolve.
 * ConfigureModule registers the state loading command, the state builder and the service again.
 */
using Autofac;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.SlotoCardsV2.AceChallenge.Builder;
using BRITEVEX.SlotoCardsV2.AceChallenge.Interactor;
using BRITEVEX.SlotoCardsV2.AceChallenge.Presenter;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service;
using BRITEVEX.SlotoCardsV2.AceChallenge.Storage;
using BRITEVEX.SlotoCardsV2.AceChallenge.View;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Bootstrap
{
	public static class AceChallengeConfiguration
	{
		public static void ConfigureBuilder(ContainerBuilder builder)
		{
			builder.RegisterType<AceProgressInteractor>().As<IAceProgressInteractor>().SingleInstance();
			builder.RegisterType<AceChallengePresenter>();
			builder.RegisterType<AceRouterPresenter>();
			builder.RegisterType<AceChallengeService>()
				.As<IAceChallengeService>().SingleInstance();
			// A single registration exposes both interfaces, so code that reads through
			// IAceChallengeStorage sees what is written through the mutable interface.
			builder.RegisterType<AceChallengeStorage>()
				.As<IAceChallengeStorage>()
				.As<IAceChallengeProgressStorageMutable>()
				.SingleInstance();
			builder.RegisterType<AceProgressViewDataBuilder>()
				.As<IAceProgressViewDataBuilder>();
			builder.RegisterType<AceChallengeAssetsStorage>()
				.As<IAceChallengeAssetsStorage>()
				.As<IAceChallengeAssetsStorageMutable>()
				.SingleInstance();
			builder.RegisterType<LoadAceAssetsCommand>()
				.As<ILoadAceAssetsCommand>();

			// The view is created through ViewUtilities.CreateView with two null arguments and is
			// bound with InScopeOf to the scope of AceChallengePresenter.
			builder.Register(c => ViewUtilities.CreateView<AceChallengeProgressView>(c, null, null))
				.As<IAceChallengeProgressView>()
				.InScopeOf(typeof(AceChallengePresenter));
		}
	}
	
	public static class AceChallengeModuleConfiguration
	{
		public static void ConfigureModule(ContainerBuilder builder)
		{
			builder.RegisterType<Command.LoadAceChallengeStateCommand>()
				.As<Command.ILoadAceChallengeStateCommand>();
			builder.RegisterType<AceChallengeStateBuilder>()
				.As<IAceChallengeStateBuilder>();
			// Without SingleInstance, Autofac builds a new service for each resolve from this
			// builder.
			builder.RegisterType<AceChallengeService>()
				.As<IAceChallengeService>();
		}
	}
}
