/*
 * Wires the slot-snakes feature into an Autofac container and supplies a starter for it. Register
 * adds the controllers, model builders and tickable object, then RegisterViews adds the views and
 * presenters. Only SlotSnakeModuleStarter and PawnMoveAnimationBuilder are registered as an
 * interface. The starter's BuildRootController creates the root controller with the view context
 * it is given. Most types are ExternallyOwned, so the container creates them but leaves their
 * disposal to whoever resolved them.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Core.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BoardGame.Builder;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotSnakes.Board.Controller;
using BRITEVEX.SlotSnakes.Board.Models.Board;
using BRITEVEX.SlotSnakes.Board.Models.Pawn;
using BRITEVEX.SlotSnakes.Board.View.Board;
using BRITEVEX.SlotSnakes.Board.View.Cells;
using BRITEVEX.SlotSnakes.Board.View.Connectors;
using BRITEVEX.SlotSnakes.Board.View.Pawn;
using BRITEVEX.SlotSnakes.Board.View.QMarks;
using BRITEVEX.SlotSnakes.Controllers;
using BRITEVEX.SlotSnakes.Dice.Controller;
using BRITEVEX.SlotSnakes.Dice.View;
using BRITEVEX.SlotSnakes.DiceTimer.Controller;
using BRITEVEX.SlotSnakes.DiceTimer.View;
using BRITEVEX.SlotSnakes.QMSaveTooltip.View;
using BRITEVEX.SlotSnakes.Rewards.Controller;
using BRITEVEX.SlotSnakes.Rewards.View;
using BRITEVEX.SlotSnakes.Rewards.View.Presenter;
using BRITEVEX.SlotSnakes.View;

namespace BRITEVEX.SlotSnakes
{
    public class SlotSnakeModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SlotSnakeModuleRootController>().ExternallyOwned();
            // As<IFeatureModuleStartable> replaces the default self-registration, so the starter
            // resolves only as the interface. SingleInstance makes every resolve return the same
            // starter.
            builder.RegisterType<SlotSnakeModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();

            ////Add Components

            builder.RegisterType<SlotSnakeBoardController>().ExternallyOwned();
            builder.RegisterType<SlotSnakeRewardController>().ExternallyOwned();

            // One builder per lifetime scope tagged "Authenticated". Resolving either builder from
            // a scope with no such tag in its chain makes Autofac throw.
            builder.RegisterType<SlotSnakesPawnMovesModelBuilder>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<SlotSnakesBoardModelBuilder>().InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<SlotSnakeDicesController>().ExternallyOwned();
            builder.RegisterType<SlotSnakeTimerController>().ExternallyOwned();

            builder.RegisterType<SlotSnakeMainController>().ExternallyOwned();

            builder.RegisterType<SlotSnakeTickableObject>().ExternallyOwned();

            RegisterViews(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<SlotSnakeBoardView>().ExternallyOwned();
            builder.RegisterType<SlotSnakeQMarkView>().ExternallyOwned();
            builder.RegisterType<SlotSnakeCellView>().ExternallyOwned();
            builder.RegisterType<SlotSnakesConnectorView>().ExternallyOwned();
            builder.RegisterType<SlotSnakePawnItem>().ExternallyOwned();
            
            builder.RegisterType<SlotSnakeRewardCoinsView>().ExternallyOwned();
            builder.RegisterType<SlotSnakeRewardFSHighPayingView>().ExternallyOwned();
            builder.RegisterType<SlotSnakeRewardFSStickyView>().ExternallyOwned();
            builder.RegisterType<SlotSnakeRewardBoardCoinsView>().ExternallyOwned();
            // InstancePerDependency gives a new builder on every resolve. Unlike the
            // ExternallyOwned entries, the container tracks it and disposes it with its scope if
            // it is disposable.
            builder.RegisterType<PawnMoveAnimationBuilder>().As<IPawnMoveAnimationBuilder>().InstancePerDependency();
            builder.RegisterType<SlotSnakeDicesView>().ExternallyOwned();

            builder.RegisterType<SlotSnakeTimerView>().ExternallyOwned();
            builder.RegisterType<SlotSnakeDicesShadowView>().ExternallyOwned();

            builder.RegisterType<SlotSnakeRewardCoinsPresenter>().ExternallyOwned();
            builder.RegisterType<SlotSnakeRewardFSPresenter>().ExternallyOwned();

            //QMSaveTooltip
            builder.RegisterType<SlotSnakeQMSaveTooltipView>().ExternallyOwned();

            //FreeSpins
            builder.RegisterType<SlotSnakeSnakeFreeSpinsInProgressView>().ExternallyOwned();
        }
    }

    public class SlotSnakeModuleStarter : FeatureModuleStarterBase
    {
        public SlotSnakeModuleStarter(IModulesOrchestrator modulesOrchestrator, Monosyne.Threading.IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment) { }

        /// <summary>
        /// Returns an empty collection, so this starter declares no game features.
        /// </summary>
        public override IEnumerable<GameFeature> Features { get { return Array<GameFeature>.Empty; } }
        protected override string FeatureName { get { return "SlotSnakesAndLadders"; } }

        protected override ControllerBase BuildRootController(AutofacExtensions.Factories.IControllerFactory controllerFactory,
            IViewContext viewContext)
        {
            // The root controller is registered ExternallyOwned, so the container never disposes
            // the controller built here; that is left to whoever holds it.
            return controllerFactory.CreateEx<SlotSnakeModuleRootController>().WithContext(viewContext).Build();
        }
    }
}
