/*
 * Shared base for reward collectors. It keeps the command factory and event publisher for
 * subclasses and gives both hooks a completed no-op default. Every feature-activation helper ends
 * in one IUpdateSpecificFeaturesCommand call that takes segment ids and feature strings.
 * PublishThatFeatureIsReady sends a fixed "LevelMap"/"FeatureActivated" event for listeners that
 * wait for a feature.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using JetBrains.Annotations;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.FeaturesManagement.Contract;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Commands;

namespace BRITEVEX.LevelMap.FeaturesManagement
{
    public abstract class LevelMapRewardCollectorBase : ILevelMapRewardCollector
    {
        protected readonly ICommandFactory CommandFactory;
        protected readonly IEventBusPublisher EventBusPublisher;

        public abstract string RewardType { get; }

        protected LevelMapRewardCollectorBase(ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher)
        {
            CommandFactory = commandFactory;
            EventBusPublisher = eventBusPublisher;
        }
        
        public virtual Task BeforeCollectionFlow(CancellationToken token) => Task.CompletedTask;
        public virtual Task AfterCollectionFlow(IControllerBase controller, LevelMapRewardModel[] rewards, CancellationToken token) => Task.CompletedTask;

        /// <summary>
        /// Passes an empty feature-string list, so only the given segments are updated.
        /// </summary>
        protected Task ActivateFeatureBySegments(CancellationToken token, params GameFeature[] segmentsIds) => 
            ActivateFeature(segmentsIds, Array<string>.Empty, token);

        protected Task ActivateFeatureByFeatureStrings(CancellationToken token, params string[] featuresIds) => 
            ActivateFeature(Array<GameFeature>.Empty, featuresIds, token);

        /// <summary>
        /// The token is not forwarded to the command, so it cannot stop the update. Subclasses
        /// check IsCancellationRequested after awaiting instead.
        /// </summary>
        protected Task ActivateFeature(
            [NotNull] System.Collections.Generic.IEnumerable<GameFeature> segmentsIds, 
            [NotNull] System.Collections.Generic.IEnumerable<string> featuresIds, CancellationToken token) =>
            CommandFactory.Get<IUpdateSpecificFeaturesCommand>().Execute(segmentsIds, featuresIds);

        protected void PublishThatFeatureIsReady() => EventBusPublisher.PublishSimple("LevelMap", "FeatureActivated");
    }
}
