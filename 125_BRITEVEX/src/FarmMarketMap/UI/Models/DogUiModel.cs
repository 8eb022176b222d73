/*
 * Dog view state: whether the dog is shown, the dog house state string, and whether the dog house
 * is disabled.
 */
namespace BRITEVEX.FarmMarketMap.UI.Models
{
    public class DogUiModel
    {
        public readonly bool DogShown;
        public readonly string DogHouseState;
        public readonly bool DogHouseDisabled;

        public DogUiModel(bool dogShown, bool dogHouseDisabled, string dogHouseState)
        {
            DogShown = dogShown;
            DogHouseDisabled = dogHouseDisabled;
            DogHouseState = dogHouseState;
        }
    }
}
