/*
 * Holds two reactive values shared across the app: the view context that received-card
 * notifications show in, and the state of the received cards being processed. The module registers
 * each as a single instance, so every writer and reader resolves the same holder.
 */
using Autofac;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCards.API.Storage
{
    public class CollectiblesNotifyViewContextStorage : ICollectiblesNotifyViewContextStorage
    {
        public ReactiveProperty<IViewContext> ViewContext { get; } = new ReactiveProperty<IViewContext>();
    }

    public class CollectiblesProcessingStorage : ICollectiblesProcessingStorage
    {
        /// <summary>
        /// Created once with the instance and has no setter, so callers change its value, never the
        /// property itself.
        /// </summary>
        public ReactiveProperty<ReceivedCardsState> ProcessingState { get; } = new ReactiveProperty<ReceivedCardsState>();
    }

    /// <summary>
    /// One of each storage for the whole app: the cards' notifications write them, the bingo board reads them.
    /// </summary>
    public class CollectiblesStoragesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CollectiblesNotifyViewContextStorage>().As<ICollectiblesNotifyViewContextStorage>().SingleInstance();
            builder.RegisterType<CollectiblesProcessingStorage>().As<ICollectiblesProcessingStorage>().SingleInstance();
        }
    }
}
