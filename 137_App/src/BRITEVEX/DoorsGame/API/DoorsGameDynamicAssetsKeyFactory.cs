using BRITEVEX.PickGame.API.Model;

namespace BRITEVEX.DoorsGame.API
{
    /// <summary>
    /// The dynamic assets pack a doors game's screens are dressed from: the pack the current board names.
    /// </summary>
    public static class DoorsGameDynamicAssetsKeyFactory
    {
        public static string CurrentBoardAssetKey(PickGameBoardInfoModel boardInfoModel)
        {
            return boardInfoModel.AssetId;
        }
    }
}
