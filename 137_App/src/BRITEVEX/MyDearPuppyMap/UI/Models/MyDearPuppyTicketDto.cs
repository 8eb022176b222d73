// A puppy map ticket: its level, its item type, and whether its level went up with the last map read.
namespace BRITEVEX.MyDearPuppyMap.UI.Models
{
    public class MyDearPuppyTicketDto
    {
        public MyDearPuppyTicketDto(int level, string type, bool levelIncreased)
        {
            Level = level;
            Type = type;
            LevelIncreased = levelIncreased;
        }

        public int Level { get; }

        public string Type { get; }

        public bool LevelIncreased { get; }
    }
}
