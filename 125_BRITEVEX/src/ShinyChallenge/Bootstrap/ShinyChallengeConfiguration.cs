/*
 * Registers the shiny challenge services, storages, interactors, presenters, routers, views and
 * skin builders with Autofac. Storages are single instances, so all consumers share one copy of
 * challenge state, hero game info and milestone user state. Other types get the Autofac default of
 * a new instance per dependency. Presenters and routers are registered by their own type, while
 * views are created through ViewUtilities and tied to a presenter's scope. Error handling and
 * skins are added through separate configuration calls.
 */
using Autofac;

using SF.Common.Time;
using SF.Common.View;
using BRITEVEX.ShinyChallenge.Analytics;
using BRITEVEX.ShinyChallenge.Cards.Interactor;
using BRITEVEX.ShinyChallenge.Cards.Presenter;
using BRITEVEX.ShinyChallenge.Challenge.Interactor;
using BRITEVEX.ShinyChallenge.Challenge.Presenter;
using BRITEVEX.ShinyChallenge.Common.Interactor;
using BRITEVEX.ShinyChallenge.Common.Interactor.ModelBuilders;
using BRITEVEX.ShinyChallenge.Common.Service;
using BRITEVEX.ShinyChallenge.Common.Storage;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.SkinBuilder;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.SkinProvider;
using BRITEVEX.ShinyChallenge.Header.Common.Interactor;
using BRITEVEX.ShinyChallenge.Header.Common.Presenter;
using BRITEVEX.ShinyChallenge.Header.Default.Interactor;
using BRITEVEX.ShinyChallenge.Header.Default.Presenter;
using BRITEVEX.ShinyChallenge.Header.Default.View;
using BRITEVEX.ShinyChallenge.Header.Milestones.Interactor;
using BRITEVEX.ShinyChallenge.Header.Milestones.Presenter;
using BRITEVEX.ShinyChallenge.Header.Milestones.View;
using BRITEVEX.ShinyChallenge.Loading.Interactor;
using BRITEVEX.ShinyChallenge.Loading.Presenter;
using BRITEVEX.ShinyChallenge.Timer.Presenter;
using BRITEVEX.ShinyChallenge.Winning.Interactor;
using BRITEVEX.ShinyChallenge.Winning.Presenter;
using BRITEVEX.ShinyChallenge.Winning.View;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;

namespace BRITEVEX.ShinyChallenge.Bootstrap
{
	internal static class ShinyChallengeConfiguration
	{
		public static void ConfigureBuilder(ContainerBuilder builder)
		{
			// Overlay, delay and date-time helpers are registered here too, each as a new instance
			// per dependency.
			builder.RegisterType<Overlay>().As<IOverlay>();
			builder.RegisterType<DelayWrapper>().As<IDelayWrapper>();
			builder.RegisterType<DateTimeService>().As<IDateTimeService>();

			builder.RegisterType<ShinyChallengeService>().As<IShinyChallengeService>();
			builder.RegisterType<ShinyChallengeStorageMutator>().As<IShinyChallengeStorageMutator>();
			// Registered once under both the read and the mutable interface, so a write through
			// the mutable interface changes the same instance that readers see.
			builder.RegisterType<ShinyChallengeStateStorage>().As<IShinyChallengeStateStorage, IShinyChallengeStateStorageMutable>().SingleInstance();
			builder.RegisterType<ShinyChallengeHeroGameInfoStorage>().As<IShinyChallengeHeroGameInfoStorage, IShinyChallengeHeroGameInfoStorageMutable>().SingleInstance();
			builder.RegisterType<ShinyChallengeAssetsKeysProvider>().As<IShinyChallengeAssetsKeysProvider>();
			builder.RegisterType<ShinyChallengeAnalytics>().As<IShinyChallengeAnalytics>();
			builder.RegisterType<ShinyChallengeErrorPopupAvailibilityProvider>().As<IShinyChallengeErrorPopupAvailibilityProvider>();

			// Milestone user state is also a single instance, exposed under read and mutable
			// interfaces.
			builder.RegisterType<ShinyChallengeMilestonesUserStateStorage>().As<IShinyChallengeMilestonesUserStateStorage, IShinyChallengeMilestonesUserStateStorageMutable>().SingleInstance();

			// Loading
			builder.RegisterType<ShinyChallengeLoadingPresenter>();
			builder.RegisterType<ShinyChallengeLoadingInteractor>().As<IShinyChallengeLoadingInteractor>();

			// Timer
			builder.RegisterType<ShinyChallengeTimerPresenter>();

			// Challenge
			builder.RegisterType<ShinyChallengePresenter>();
			builder.RegisterType<ShinyChallengeInteractor>().As<IShinyChallengeInteractor>();

			// Cards
			builder.RegisterType<ShinyChallengeCardsPresenter>();
			builder.RegisterType<ShinyChallengeCardsInteractor>().As<IShinyChallengeCardsInteractor>();
			builder.RegisterType<ShinyChallengeCardsAnimator>().As<IShinyChallengeCardsAnimator>();

			// Winning
			builder.RegisterType<ShinyChallengeWinInteractor>().As<IShinyChallengeWinInteractor>();
			builder.RegisterType<ShinyChallengeWinPresenter>();
			// The win view is built by ViewUtilities.CreateView with null extra arguments and
			// exposed as both view and events interface, limited through InScopeOf to
			// ShinyChallengeWinPresenter.
			builder.Register(c => ViewUtilities.CreateView<ShinyChallengeWinView>(c, null, null)).As<IShinyChallengeWinView, IShinyChallengeWinViewEvents>().InScopeOf(new[] { typeof(ShinyChallengeWinPresenter) });

			// ErrorHandler
			ErrorHandlingConfiguration.ConfigureBuilder(builder);

			// Header Router and Interactor
			builder.RegisterType<ShinyChallengeHeaderRouter>();
			builder.RegisterType<ShinyChallengeHeaderInteractor>().As<IShinyChallengeHeaderInteractor>();

			// Default Header
			builder.RegisterType<DefaultHeaderPresenter>();
			builder.RegisterType<DefaultHeaderInteractor>().As<IDefaultHeaderInteractor>();
			// Header views follow the same pattern, each scoped to its own header presenter.
			builder.Register(c => ViewUtilities.CreateView<DefaultShinyChallengeHeaderView>(c, null, null)).As<IDefaultHeaderView>().InScopeOf(new[] { typeof(DefaultHeaderPresenter) });

			// Milestone
			builder.RegisterType<ShinyChallengeMilestoneModelBuilder>().As<IShinyChallengeMilestoneModelBuilder>();
			// The three milestone model builders each get a new instance per dependency.
			builder.RegisterType<ShinyChallengeRewardsModelBuilder>().As<IShinyChallengeRewardsModelBuilder>();
			builder.RegisterType<ShinyChallengeMilestonesUserStateModelBuilder>().As<IShinyChallengeMilestonesUserStateModelBuilder>();

			// Milestones Header
			builder.RegisterType<MilestonesHeaderPresenter>();
			builder.Register(c => ViewUtilities.CreateView<MilestonesShinyChallengeHeaderView>(c, null, null)).As<IMilestonesShinyChallengeHeaderView>().InScopeOf(new[] { typeof(MilestonesHeaderPresenter) });

			// Milestones Header Interactor
			builder.RegisterType<MilestonesHeaderInteractor>().As<IMilestonesHeaderInteractor>();
			// MilestoneService is not a single instance, so each type that depends on it gets its
			// own instance.
			builder.RegisterType<MilestoneService>().As<IMilestoneService>();

			// Milestone Win
			builder.RegisterType<ShinyChallengeMilestoneWinPresenter>();
			builder.RegisterType<ShinyChallengeMilestoneWinInteractor>().As<IShinyChallengeMilestoneWinInteractor>();
			builder.RegisterType<ShinyChallengeWinRouter>();
			// The win router and its interactor are registered beside the milestone win parts; the
			// router, like the presenters, is resolved by its concrete type.
			builder.RegisterType<ShinyChallengeWinRouterInteractor>().As<IShinyChallengeWinRouterInteractor>();
			// This view also registers IShinyChallengeWinViewEvents, which the plain win view
			// registers too; each of the two registrations is tied to a different presenter type.
			builder.Register(c => ViewUtilities.CreateView<ShinyChallengeMilestoneWinView>(c, null, null)).As<IShinyChallengeMilestoneWinView, IShinyChallengeWinViewEvents>().InScopeOf(new[] { typeof(ShinyChallengeMilestoneWinPresenter) });

			// Skins
			RegisterSkins(builder);
		}

		/// <summary>
		/// The provider and both builders are registered as new instances per dependency.
		/// </summary>
		private static void RegisterSkins(ContainerBuilder builder)
		{
			// Skins Provider
			builder.RegisterType<ShinyChallengeSkinBuilderProvider>().As<IShinyChallengeSkinBuilderProvider>();

			// Skins
			builder.RegisterType<DefaultShinyChallengeSkinBuilder>().As<IShinyChallengeSkinBuilder>();
			// Registered after the default builder, so under Autofac's last-registration-wins rule
			// a single IShinyChallengeSkinBuilder resolve returns this milestones builder, while a
			// collection resolve returns both.
			builder.RegisterType<MilestonesShinyChallengeSkinBuilder>().As<IShinyChallengeSkinBuilder>();
		}
	}
}
