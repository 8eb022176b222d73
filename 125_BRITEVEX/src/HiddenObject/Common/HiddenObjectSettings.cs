/*
 * Holds found item ids, empty until UpdateFoundItems replaces the array with the given one.
 */
namespace BRITEVEX.HiddenObject.Common
{
    public class HiddenObjectSettings
    {
        private string[] _foundItemsIds = new string[0];

        public string[] FoundItemsIds => _foundItemsIds;

        public void UpdateFoundItems(string[] foundItemsIds)
        {
            _foundItemsIds = foundItemsIds;
        }
    }
}
