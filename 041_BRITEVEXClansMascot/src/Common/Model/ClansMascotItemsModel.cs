/*
 * Groups one mascot item's states with its active id. It works out the basic and extended item ids
 * from those states once, in the constructor.
 */
using System.Linq;

namespace BRITEVEX.ClansMascot.Common.Model
{
    public class ClansMascotItemsModel
    {
        public readonly ClansMascotItemStatesModel[] MascotStatesModel;
        public string ActiveId { get; }

        public string BasicItemId { get; }
        public string ExtendItemId { get; }

        public ClansMascotItemsModel(string activeId, ClansMascotItemStatesModel[] mascotStatesModel)
        {
            ActiveId = activeId;
            MascotStatesModel = mascotStatesModel;

            // Only the first state of each type counts, and a missing type becomes an empty
            // string; a null states array makes FirstOrDefault throw here.
            var basicItemId = mascotStatesModel.FirstOrDefault(state => state.Type == MascotAccessoryType.Basic)?.Id;
            BasicItemId = basicItemId ?? string.Empty;

            var extendItemId = mascotStatesModel.FirstOrDefault(state => state.Type == MascotAccessoryType.Extended)?.Id;
            ExtendItemId = extendItemId ?? string.Empty;
        }
        
        /// <summary>
        /// Placeholder with an empty active id and no states, so both derived ids are empty
        /// strings.
        /// </summary>
        public static ClansMascotItemsModel Empty = new ClansMascotItemsModel(string.Empty, new ClansMascotItemStatesModel[] { });
    }
}
