/*
 * Opens the feature-info screen for the elevator mini-game and then completes itself. On start it
 * reads both keys from the interactor and builds a FeatureInfoContext inside a child view context.
 * It then runs the OpenFeatureInfo command through the generic command proxy.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Router
{
    using System.Threading.Tasks;
    using Monosyne;
    using SF.Common;
    using SF.Common.UI;
    using BRITEVEX.EventBusExtensions.Commands;
    using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Interactor;
    using BRITEVEX.FeatureInfo.API.Context;
    using BRITEVEX.Viper;

    internal class ElevatorMiniGameInfoRouter : PresenterBase
    {
        #region Fields

        private readonly GenericCommandProxy _commandProxy;
        private readonly IViewContext _viewContext;
        private readonly IElevatorMiniGameInfoInteractor _interactor;

        #endregion

        #region Constructors and Destructors

        public ElevatorMiniGameInfoRouter(GenericCommandProxy commandProxy, IViewContext viewContext,
            IElevatorMiniGameInfoInteractor interactor)
        {
            _commandProxy = commandProxy;
            _viewContext = viewContext;
            _interactor = interactor;
        }

        #endregion

        #region Methods

        /// <summary>
        /// ShowInfo is started but not awaited, so initialization returns at once. The catch
        /// handler and the continuation both call Complete, so the router completes whether
        /// ShowInfo succeeds or throws, and both are tied to DisposeToken.
        /// </summary>
        protected override Task OnInitialize()
        {
            Observable.FromAsync(() => ShowInfo())
                .Catch(ex =>
                {
                    Complete();
                }, Unit.Nothing, DisposeToken)
                .Then(x => Complete(), DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Both keys are read before the child context is created, so an exception from the
        /// interactor means no view context is created.
        /// </summary>
        public async Task<Unit> ShowInfo()
        {
            string clientAssetKey = _interactor.GetAssetsInfoTag();
            string assetKey = _interactor.GetDynamicAssetsKeyFeatureInfo();

            // The child context is disposed only after the command's task has finished.
            using (var childViewContext = _viewContext.CreateChild())
            {
                // Here the info tag is passed as the client asset key and the feature-info key as
                // the asset key, with the skin id that selects ElevatorFeatureInfoSkinBuilder.
                var infoFeatureContext = new FeatureInfoContext(childViewContext,
                    ElevatorMiniGameFeatureInfo.FeatureInfoId,
                    null, assetKey, clientAssetKey);
                await _commandProxy.Execute("BRITEVEX.FeatureInfo", "OpenFeatureInfo", infoFeatureContext);
            }

            return Unit.Nothing;
        }

        #endregion
    }
}
