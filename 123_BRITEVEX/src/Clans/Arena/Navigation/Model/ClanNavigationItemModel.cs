/*
 * Converted navigation button with its type, display name and sort position. Empty is a shared
 * placeholder with the Unknown type, an empty name and position zero.
 */
namespace BRITEVEX.Clans.Arena.Navigation.Model
{
    public class ClanNavigationItemModel
    {
        public readonly ClanNavigationType Type;
        public readonly string Name;
        public readonly int Position;

        public ClanNavigationItemModel(ClanNavigationType type, string name, int position)
        {
            Type = type;
            Name = name;
            Position = position;
        }
        public static readonly ClanNavigationItemModel Empty = new ClanNavigationItemModel(ClanNavigationType.Unknown, string.Empty, 0);
    }
}
