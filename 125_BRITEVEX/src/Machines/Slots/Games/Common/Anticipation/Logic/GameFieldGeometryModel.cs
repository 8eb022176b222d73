/*
 * Index of one game field and how many reels it has.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic
{
    public class GameFieldGeometryModel
    {
        public int GameFieldIndex;
        public int ReelsAmount;
    }
}
