/*
 * Bundles the board info, jackpot progress and cover assets that the service assembles for one
 * game into a single read-only model. Its Empty instance is built from the Empty instances of its
 * parts and stands for nothing loaded or a failed load.
 */
using BRITEVEX.ProgressiveJackpot.API.Model;
using BRITEVEX.PickGame.API.Model;

namespace BRITEVEX.BlastGame.Model
{
    public class BlastGameFeatureModel
    {
        public readonly PickGameBoardInfoModel BoardInfoModel;
        public readonly ProgressiveJackpotProgressModel JackpotModel;
        public readonly BlastGameAssetsModel AssetsModel;

        public static readonly BlastGameFeatureModel Empty = new BlastGameFeatureModel(
            PickGameBoardInfoModel.Empty,
            ProgressiveJackpotProgressModel.Empty,
            BlastGameAssetsModel.Empty);

        public BlastGameFeatureModel(
            PickGameBoardInfoModel boardInfoModel,
            ProgressiveJackpotProgressModel jackpotModel,
            BlastGameAssetsModel assetsModel)
        {
            BoardInfoModel = boardInfoModel;
            JackpotModel = jackpotModel;
            AssetsModel = assetsModel;
        }

        /// <summary>
        /// True only when a jackpot was attached; for boards without one, the service leaves the
        /// Empty jackpot in place.
        /// </summary>
        public bool HasJackpot => JackpotModel != ProgressiveJackpotProgressModel.Empty;
    }
}
