/*
 * Acts as the feature's root controller. On start it builds the presenter hierarchy through the
 * feature builder and awaits its Observe call, and its other lifecycle hooks do nothing.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.Presenter;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Content;
using BRITEVEX.Viper;

namespace BRITEVEX.ElevatorMiniGameAsSku.Bootstrap
{
    public class ElevatorMiniGameAsSkuRootController : ControllerBase
    {
        private readonly IElevatorMiniGameAsSkuFeatureBuilder _featureBuilder;

        public ElevatorMiniGameAsSkuRootController(IElevatorMiniGameAsSkuFeatureBuilder featureBuilder)
        {
            _featureBuilder = featureBuilder;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Each start builds the feature with a new, empty context. The explicit cast throws
        /// InvalidCastException if the builder returns any other container type. Because the method
        /// is async void, exceptions from building or observing do not reach the caller of OnStart.
        /// </summary>
        protected override async void OnStart()
        {
            await ((HierarchicalContainer<PresenterBase>)_featureBuilder.BuildFeature(new ElevatorMiniGameAsSkuContext())).Observe();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
