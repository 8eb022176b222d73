/*
 * Records one mascot item state, its id and accessory type, which ClansMascotItemsModel uses to
 * find basic and extended ids.
 */
namespace BRITEVEX.ClansMascot.Common.Model
{
    public class ClansMascotItemStatesModel
    {
        public string Id { get; }
        public MascotAccessoryType Type { get; }

        public ClansMascotItemStatesModel(string id, MascotAccessoryType type)
        {
            Id = id;
            Type = type;
        }

        /// <summary>
        /// Placeholder with an empty id and the Unknown type.
        /// </summary>
        public static ClansMascotItemStatesModel Empty = new ClansMascotItemStatesModel(string.Empty, MascotAccessoryType.Unknown);
    }
}
