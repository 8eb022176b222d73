/*
 * Holds immutable records of jackpot rewards: one per won personal jackpot with its trigger index,
 * amount and tier, plus a struct grouping an id, a count and an amount.
 */
namespace BRITEVEX.Machines.Games.Game487.Slot.CoinGrab.Dto
{
    public class HappyLionCrackItJackpotRewardRecord 
    {
        private readonly int _id;
        private readonly double _amount;
        private readonly HappyLionJackpotType _type;

        public HappyLionCrackItJackpotRewardRecord(int id, double amount, HappyLionJackpotType type)
        {
            _id = id;
            _amount = amount;
            _type = type;
        }

        public int Id { get { return _id; } }
        
        public double Amount { get { return _amount; } }
        
        public HappyLionJackpotType Type { get { return _type; } }
    }

    public struct JackpotGroupRewardRecord
    {
        private readonly int _id;
        private readonly int _count;
        private readonly double _amount;

        public JackpotGroupRewardRecord(int id, int count, double amount)
        {
            _id = id;
            _count = count;
            _amount = amount;
        }

        public int Id { get { return _id; } }

        public int Count { get { return _count; } }

        public double Amount { get { return _amount; } }

        /// <summary>
        /// Valid only when both count and amount are strictly positive, so a default-constructed
        /// struct, with zeros, is never valid.
        /// </summary>
        public bool IsValid()
        {
            return _count > 0 && _amount > 0;
        }
    }
}
