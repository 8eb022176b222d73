// The slot map's node names (BRITEVEX.GameNRE.Model.SlotMapConstants), used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class SlotMapConstants
    {
        /// <summary>The slot scene's node that holds the reels' icons (as the machines' own components name it).</summary>
        public const string IconsHolderName = "icons_holder";
    }
}
