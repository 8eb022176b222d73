/*
 * Carries the open source that the popup controller passes to its analytics calls.
 */
using BRITEVEX.LevelMap.API;

namespace BRITEVEX.LevelMap.MapPopup
{
    public class LevelMapPopupParameters
    {
        public readonly LevelMapOpenSource OpenSource;

        public LevelMapPopupParameters(LevelMapOpenSource openSource)
        {
            OpenSource = openSource;
        }
    }
}
