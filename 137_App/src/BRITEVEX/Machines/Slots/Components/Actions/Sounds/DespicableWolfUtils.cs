// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.DespicableWolfUtils is used here but not held by this program.
// 348's sticky wild helpers: the sticky wilds' positions a response restores (positions run line by line, as ReelsProbe
// reads them), the positions of an icon on the view reels, and the sticky wilds a response shares with the one before.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class DespicableWolfUtils
    {
        public static dynamic BuildStickyToScatterAction(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response, dynamic previousResponse, dynamic reelConfig, dynamic iconModel, dynamic wildActivator) => default;
        public static global::System.Collections.Generic.IEnumerable<int> ConvertIconsIndexes(object[] restoredIconsIndexes) =>
            global::System.Linq.Enumerable.Select(restoredIconsIndexes ?? new object[0], index => global::System.Convert.ToInt32(index));

        /// <summary>The positions (line by line) where the view reels (a list of lines a reel) show the icon.</summary>
        public static global::System.Collections.Generic.IEnumerable<int> GetIconsIndexes(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, int icon)
        {
            var reelCount = viewReels?.Count ?? 0;
            for (var reel = 0; reel < reelCount; reel++)
                for (var line = 0; line < viewReels[reel].Count; line++)
                    if (viewReels[reel][line] == icon)
                        yield return line * reelCount + reel;
        }

        /// <summary>The sticky wilds restored by both the response and the one before it.</summary>
        public static global::System.Collections.Generic.IEnumerable<int> GetSameWilds(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) =>
            global::System.Linq.Enumerable.Intersect(ConvertIconsIndexes(response?.RestoredIconsIndexes), ConvertIconsIndexes(previousResponse?.RestoredIconsIndexes));
    }
}
