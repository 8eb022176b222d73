/*
 * Feature info lookup of the info assets tag and the dynamic assets key.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Interactor
{
    internal interface IElevatorMiniGameInfoInteractor
    {
        string GetAssetsInfoTag();
        string GetDynamicAssetsKeyFeatureInfo();
    }
}
