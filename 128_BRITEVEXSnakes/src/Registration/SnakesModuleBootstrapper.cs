/*
 * Fills a container for one restartable scope of the Snakes feature: services, controllers,
 * commands, wall trade providers, views and the shield. Register makes the direct registrations,
 * then calls RegisterViews, then RegisterShield, all on the same builder. Lifetimes differ: the
 * settings and the event listener are single instances, the service is per matching scope, and the
 * controllers and views are externally owned.
 */
using SF.Common;
using SF.Common.Settings;
using BRITEVEX.BoardGame.Controller;
using BRITEVEX.BoardGame.View;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Snakes.API;
using BRITEVEX.Snakes.Builder;
using BRITEVEX.Snakes.Commands;
using BRITEVEX.Snakes.Contracts;
using BRITEVEX.Snakes.Controllers;
using BRITEVEX.Snakes.Prizes.UI;
using BRITEVEX.Snakes.Services;
using BRITEVEX.Snakes.Settings;
using BRITEVEX.Snakes.View;
using BRITEVEX.Snakes.View.Map;
using BRITEVEX.Snakes.WallTrade;
using BRITEVEX.Snakes.WallTrade.Command;
using BRITEVEX.Snakes.WallTrade.Provider;
using BRITEVEX.Snakes.Widget;
using BRITEVEX.TextResources;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.Widget.Container;
using EventBus.Events.Data;
using Autofac;
using BRITEVEX.Snakes.Shield.Boostrap;

namespace BRITEVEX.Snakes.Registration
{
	public class SnakesModuleBootstrapper : IRestartableModuleBootstrapper
    {
		#region IRestartableModuleBootstrapper

		public void Register( string scope, Autofac.ContainerBuilder builder )
		{
            // SingleInstance gives one shared object for the container this builder produces.
            builder.RegisterType<SnakeEventsSettings>().SingleInstance();
            builder.RegisterType<SnakesBoardEventsListener>().SingleInstance();
            // With ExternallyOwned, Autofac does not dispose these objects, so whoever resolves a
            // controller or view must dispose it.
            builder.RegisterType<SnakeBoardController>().ExternallyOwned();
            builder.RegisterType<SnakeRewardsController>().ExternallyOwned();
            builder.RegisterType<SnakeArenaController>().ExternallyOwned();
            builder.RegisterType<SnakeMapBaseController>().ExternallyOwned();
            builder.RegisterType<SnakeMapController>().ExternallyOwned();
            builder.RegisterType<SnakeFinishedMapController>().ExternallyOwned();
            // The generic moves-received controller is closed over DiceReceivedPopup, which
            // RegisterViews registers.
            builder.RegisterType<BoardMovesReceivedController<DiceReceivedPopup>>().ExternallyOwned();
            builder.RegisterType<SnakeProgressPanelController>().ExternallyOwned();
            // There is one service per lifetime scope tagged with scope, and resolving it outside
            // such a scope fails in Autofac. Its cached short info and storage last as long as
            // that scope.
            builder.RegisterType<SnakesService>().As<ISnakesService>().InstancePerMatchingLifetimeScope(scope);
            // With no lifetime set, Autofac builds a new command on each resolve.
            builder.RegisterType<OpenSnakeBoardCommand>();
            builder.RegisterType<OpenSnakeMapCommand>();
            builder.RegisterType<OpenSnakeFinishedMapCommand>();
            // Binds the lobby icon command under the BRITEVEX.Snakes and UpdateSnakesLobbyIcon
            // names for this scope, with UnitSerializable and SnakesLobbyIconData as its type
            // arguments.
            builder.RegisterCommand<UnitSerializable, SnakesLobbyIconData, GetSnakesLobbyIconDataEventBusCommand>("BRITEVEX.Snakes", "UpdateSnakesLobbyIcon", scope);
            builder.RegisterType<SnakesWallTradeItemInfoProvider>().As<IWallTradeItemInfoProvider>();
            builder.RegisterType<OpenSnakeWallAskScreenCommand>().As<IOpenWallFeatureAskScreenCommand>();
            // The starter is also registered here, as a single instance of IFeatureModuleStartable
            // within this container.
            builder.RegisterType<SnakeModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<SnakeModuleRootController>().ExternallyOwned();
            // Autofac keeps the last lifetime call, so InstancePerMatchingLifetimeScope decides:
            // there is one settings object per scope tagged with scope.
            builder.RegisterType<SnakeSettings>().SingleInstance().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<SnakesWidgetActivationController>().ExternallyOwned();
            builder.RegisterType<SnakesWidgetController>().ExternallyOwned();
            builder.RegisterType<SnakeBoardUserStateController>().ExternallyOwned();
            builder.RegisterType<SnakeWallTradeIconComponentFactory>().As<IWallTradeIconComponentFactory>();
            builder.RegisterType<SnakeWallTradeStatusInfoProvider>().As<IWallTradeStatusInfoProvider>();
            builder.RegisterType<WallTradeSupportSnakeProvider>().As<IWallTradeSupportFeatureProvider>();
            builder.RegisterType<SnakePanelActivationController>().ExternallyOwned();
            // InstancePerDependency is set explicitly, so each resolve gets a new animation
            // builder.
            builder.RegisterType<SnakePawnMoveAnimationBuilder>().InstancePerDependency();

			RegisterViews( builder );
			RegisterShield( builder, scope );
		}

		#endregion

		#region Private methods
		
		private void RegisterViews( Autofac.ContainerBuilder builder )
        {
            builder.RegisterType<SnakesWidgetView>().ExternallyOwned();
            builder.RegisterType<DiceReceivedPopup>().ExternallyOwned();
            builder.RegisterType<MovementControl>().ExternallyOwned();
            builder.RegisterType<SnakeAreYouSurePopup>().ExternallyOwned();
            builder.RegisterType<SnakeBoardPopup>().ExternallyOwned();
            builder.RegisterType<SnakeBoardTopPanel>().ExternallyOwned();
            builder.RegisterType<SnakeGameOverPopup>().ExternallyOwned();
            builder.RegisterType<SnakeOutOfMovementsControl>().ExternallyOwned();
            builder.RegisterType<SnakePawnItem>().ExternallyOwned();
            builder.RegisterType<SnakeProgressPanel>().ExternallyOwned();
            builder.RegisterType<SnakeSounds>().ExternallyOwned();

            // The prize popups are registered like the other views, so the container does not
            // dispose them.
            builder.RegisterType<SnakeChallengePrize>().ExternallyOwned();
            builder.RegisterType<SnakeDicePrizePopup>().ExternallyOwned();
            builder.RegisterType<SnakeFinalCoinsPrizePopup>().ExternallyOwned();
            builder.RegisterType<SnakeMidBoardCoinsPrizePopup>().ExternallyOwned();
            builder.RegisterType<SnakeMultiplierPrizePopup>().ExternallyOwned();

            builder.RegisterType<SnakeMap>().ExternallyOwned();
            builder.RegisterType<SnakeMapItem>().ExternallyOwned();
        }
		
		private void RegisterShield( Autofac.ContainerBuilder builder, string scope )
        {
            // Shield registrations are delegated to SnakeShieldBuilder, which gets the same
            // builder and scope tag.
            var containerBuilder = new SnakeShieldBuilder();
            containerBuilder.Build( builder, scope );
        }

		#endregion
	}
}
