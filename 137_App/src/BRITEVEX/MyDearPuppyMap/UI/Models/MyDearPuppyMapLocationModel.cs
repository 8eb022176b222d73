// A puppy map location as the popups read it. The builder gives, in order: the item's type (Name), whether it can be
// chosen (Clickable), whether it is coloured, its ticket collected or the active path's end (WasVisited), whether it has
// something to collect, its level above zero: the player stands there (AreUserThere), and whether its level went up.
namespace BRITEVEX.MyDearPuppyMap.UI.Models
{
    public class MyDearPuppyMapLocationModel
    {
        public MyDearPuppyMapLocationModel(string name, bool clickable, bool wasVisited, bool areUserThere, bool levelIncreased)
        {
            Name = name;
            Clickable = clickable;
            WasVisited = wasVisited;
            AreUserThere = areUserThere;
            LevelIncreased = levelIncreased;
        }

        public string Name { get; }

        public bool Clickable { get; }

        public bool WasVisited { get; }

        public bool AreUserThere { get; }

        public bool LevelIncreased { get; }
    }
}
