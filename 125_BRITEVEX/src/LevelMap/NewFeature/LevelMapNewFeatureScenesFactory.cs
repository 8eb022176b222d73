/*
 * Builds the new-feature popup by asking the shared scene factory base for a
 * LevelMapNewFeaturePopupView under the key level_map_new_feature, returned as
 * ILevelMapNewFeatureView.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Factory;
using BRITEVEX.LevelMap.NewFeature.Contract;
using BRITEVEX.LevelMap.NewFeature.View;

namespace BRITEVEX.LevelMap.NewFeature
{
    public class LevelMapNewFeatureScenesFactory : LevelMapScenesFactoryBase, ILevelMapNewFeatureSceneFactory
    {
        public LevelMapNewFeatureScenesFactory(IUIFactory uiFactory, ICommandFactory commandFactory)
            : 
                base(uiFactory, commandFactory)
        {
        }
    
        public Task<ILevelMapNewFeatureView> CreatePopup(CancellationToken token)
        {
            // The caller's token is passed through so it can cancel the view creation.
            return CreateGeneric<ILevelMapNewFeatureView, LevelMapNewFeaturePopupView>("level_map_new_feature", token);
        }
    }
}
