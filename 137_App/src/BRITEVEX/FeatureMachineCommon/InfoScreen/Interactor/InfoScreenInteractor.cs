// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using Monosyne.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Storage;

namespace BRITEVEX.FeatureMachineCommon.InfoScreen.Interactor
{
    public class InfoScreenInteractor : IInfoScreenInteractor, BRITEVEX.AceMachine.InfoScreen.Interactor.IAceMachineInfoScreenInteractor
    {
        private readonly IDynamicAssetsStorage _assetsStorage;
        private readonly IMachineConfig _config;

        public InfoScreenInteractor(IDynamicAssetsStorage assetsStorage, IMachineConfig config)
        {
            _assetsStorage = assetsStorage;
            _config = config;
        }

        /// <summary>
        /// The asset name is the config's format with the page number put in. For example, a format
        /// of "info_{0}" with page 2 gives "info_2". The page number is not range-checked here.
        /// </summary>
        public SpriteFrameSheet GetInfoPageSprite(int pageNumber) =>
            _assetsStorage.GetIcon(string.Format(_config.InfoPageAssetNameFormat, pageNumber));
    }
}
