/*
 * Read-only inputs for SagaIslandMainController. SagaIslandRunnerController fills them with a
 * callback that reruns its data refresh, its world model and its dynamic assets provider.
 */
using System;

namespace BRITEVEX.Saga.Controller.Island {
  public class SagaIslandMainControllerParameters {

    public readonly Action RefreshHandler;
    public readonly Model.SagaWorldInfoModel WorldConfigModel;
    public readonly View.SagaDynamicAssetsProvider DynamicAssetsProvider;

    public SagaIslandMainControllerParameters(Action refreshHandler, Model.SagaWorldInfoModel worldConfigModel, View.SagaDynamicAssetsProvider dynamicAssetsProvider) {
      RefreshHandler = refreshHandler;
      WorldConfigModel = worldConfigModel;
      DynamicAssetsProvider = dynamicAssetsProvider;
    }
  }
}
