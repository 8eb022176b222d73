/*
 * Assembles a fresh dependency container for the cards history feature on every Build call. The
 * container is a child of the parent lifetime scope and uses the thread environment's scheduler.
 * Build resolves CardsHistoryRootPresenter as the root. Configuration layers registrations in
 * order: shared Viper and album setup first, then history-specific services, loading, popup and
 * table pieces, and finally error handling.
 */
using Autofac;
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Contracts.UIFramework.View;
using BRITEVEX.Contracts.UIFramework.ViewBinding;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Common.View.TableView;
using BRITEVEX.SlotoCardsV2.Album.History.Command;
using BRITEVEX.SlotoCardsV2.Album.History.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.Album.History.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.Presenter;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.View;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.View.ViewData;
using BRITEVEX.SlotoCardsV2.Album.History.Root.Presenter;
using BRITEVEX.SlotoCardsV2.Album.History.Scene;
using BRITEVEX.SlotoCardsV2.Album.History.Storage;
using BRITEVEX.SlotoCardsV2.Album.Utils;
using BRITEVEX.SlotoCardsV2.ErrorHandling.Bootstrap;
using BRITEVEX.SlotoCardsV2.ErrorHandling.Presenter;
using BRITEVEX.ViewBinding;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Bootstrap;

namespace BRITEVEX.SlotoCardsV2.Album.History.Bootstrap
{
	internal sealed class CardsHistoryBuilder : ICardsHistoryBuilder
	{
		private readonly ILifetimeScope _parentScope;
		/// <summary>
		/// The scheduler is taken once, at construction, and every presentation this builder
		/// creates reuses it.
		/// </summary>
		private readonly System.Threading.Tasks.TaskScheduler _scheduler;

		public CardsHistoryBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment)
		{
			_parentScope = parentScope;
			_scheduler = threadEnvironment.TaskScheduler;
		}

		/// <summary>
		/// Each call returns a new, independent presentation root that holds its own registrations.
		/// The given view context is bound into that container.
		/// </summary>
		public PresentationRoot Build(IViewContext context)
		{
			return new PresentationBuilder(_parentScope, _scheduler)
				.SetConfiguration(b =>
				{
					Configuration(b, context);
				})
				.Build<CardsHistoryRootPresenter>();
		}

		private void Configuration(ContainerBuilder builder, IViewContext context)
		{
			// The shared configurations go first. In Autofac, a registration made later for the
			// same service wins, so the history registrations below take precedence over theirs.
			ViperConfiguration.ConfigureBuilder(builder);
			AlbumCommonConfiguration.ConfigureBuilder(builder);
			
			builder.RegisterInstance(context).As<IViewContext>();
			builder.RegisterType<CardsHistoryRootPresenter>();

			builder.RegisterType<CardViewDataFactory>().As<ICardViewDataFactory>();
			builder.RegisterType<CardHistoryViewDataFactory>().As<ICardHistoryViewDataFactory>();

			builder.RegisterType<CardsHistoryFeatureStorage>().As<ICardsHistoryFeatureStorage>();
			builder.RegisterType<ShowCardsHistoryCommand>().As<IShowHistoryCommand>();
			
			// The texts storage is a single instance within the built container, exposed through
			// both interfaces. Writes made through the mutable interface are therefore seen by
			// everything that reads through ICardsHistoryTextsStorage.
			builder.RegisterType<CardsHistoryTextsStorage>().As<ICardsHistoryTextsStorage>()
				.As<ICardsHistoryTextsStorageMutable>().SingleInstance();

			builder.RegisterType<CardsHistoryTextsProvider>().As<ICardsHistoryTextsProvider>();

			builder.RegisterType<CardsHistoryLoadingPresenter>();
			builder.RegisterType<CardsHistoryLoadingInteractor>()
				.As<ICardsHistoryLoadingInteractor>();

			builder.RegisterType<CardsHistoryPopupPresenter>();
			builder.RegisterType<CardsHistoryInteractor>().As<ICardsHistoryInteractor>();
			builder.RegisterType<CardsHistoryUrlResolver>().As<ICardsHistoryUrlResolver>();
			builder.RegisterType<CardsHistoryStateBuilder>().As<ICardsHistoryStateBuilder>();

			// The popup view is created through ViewUtilities and exposed under three interfaces.
			// Because it is scoped to CardsHistoryPopupPresenter, the presenter, the table view
			// container and the slider container all receive the same view instance.
			builder.Register(c => 
					ViewUtilities.CreateView<CardsHistoryPopupView>(c)).As<ICardsHistoryPopupView>()
				.As<ICardsTableViewContainer>().As<ICardsSliderContainer>()
				.InScopeOf(typeof(CardsHistoryPopupPresenter));

			// The table view and data binding share the popup presenter's scope, so they bind
			// against the same popup view.
			builder.RegisterType<CardsHistoryTableView>().As<ICardsHistoryTableView>()
				.InScopeOf(typeof(CardsHistoryPopupPresenter));

			builder.RegisterType<CardsHistoryDataViewBinding>().As<ICardsTableDataViewBinding>()
				.InScopeOf(typeof(CardsHistoryPopupPresenter));

			// The slider factory has no scope restriction. It gets its ICardsSliderContainer, the
			// popup view, from the registration above.
			builder.RegisterType<CardsHistorySliderFactory>().As<ICardsTableSliderFactory>();

			
			// Error handling is registered last, so its registrations override any earlier ones
			// for the same services.
			SlotoCardsV2ErrorHandlingConfiguration.ConfigureBuilder(builder);
		}
	}
}
