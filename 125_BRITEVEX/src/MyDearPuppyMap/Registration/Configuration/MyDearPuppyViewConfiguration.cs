/*
 * Supplies the skin ids, asset tag, UI configuration and selection popup type for the My Dear
 * Puppy map. SkinIds and MapUIConfiguration return a new object on every read.
 */
namespace BRITEVEX.MyDearPuppyMap.Registration.Configuration
{
    using SF.Common.View;
    using UI.View;
    using UI.View.MyDearPuppy;
    using UI.Configuration;


    public class MyDearPuppyViewConfiguration : IMapViewConfiguration
    {
        /// <summary>
        /// Kept private, unlike the Lucy Casino constant, so MapAssetTag is the only way to read
        /// it.
        /// </summary>
        private const string MyDearPuppyMap = "my_dear_puppy_map";

        public int[] SkinIds => new[]
        {
            444,
            11444
        };

        public string MapAssetTag => MyDearPuppyMap;

        public IMapUIConfiguration MapUIConfiguration => new MyDearPuppyMapUIConfiguration();

        public IMapSelectionPopup CreateMapSelectionPopup(
            IUIFactory uiFactory)
        {
            return uiFactory.CreateAndInitialize<MyDearPuppyMapSelectionPopup>();
        }
    }
}
