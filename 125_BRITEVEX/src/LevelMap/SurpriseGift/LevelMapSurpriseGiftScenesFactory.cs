/*
 * Creates the surprise gift popup through the shared level-map scenes factory base by loading the
 * "level_map_new_feature" scene as LevelMapSurpriseGiftPopup and returning it as
 * ILevelMapSurpriseGiftView, with the token passed through to that creation.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Factory;
using BRITEVEX.LevelMap.SurpriseGift.Contract;
using BRITEVEX.LevelMap.SurpriseGift.View;


namespace BRITEVEX.LevelMap.SurpriseGift
{
    public class LevelMapSurpriseGiftScenesFactory : LevelMapScenesFactoryBase, ILevelMapSurpriseGiftScenesFactory
    {
        public LevelMapSurpriseGiftScenesFactory(IUIFactory uiFactory, ICommandFactory commandFactory)
             : base(uiFactory, commandFactory)
        {
        }

        public Task<ILevelMapSurpriseGiftView> CreateSurpriseGiftPopup(CancellationToken token) =>
            CreateGeneric<ILevelMapSurpriseGiftView, LevelMapSurpriseGiftPopup>("level_map_new_feature", token);
    }
}
