// Stand-in for the boosters' list (BRITEVEX.Boosters.API.Model.Boosters): the boosters the player has.
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Boosters.API.Model.Boosters
{
    public class BoostersList
    {
        private readonly List<BoosterBase> _boosters = new List<BoosterBase>();

        public BoosterBase[] GetBoostersList()
        {
            lock (_boosters)
                return _boosters.ToArray();
        }

        /// <summary>The player's booster of the kind T, or null.</summary>
        public T Get<T>() where T : BoosterBase
        {
            lock (_boosters)
                return _boosters.OfType<T>().FirstOrDefault();
        }

        public void Add(BoosterBase booster)
        {
            lock (_boosters)
            {
                _boosters.RemoveAll(b => b.Type == booster.Type);
                _boosters.Add(booster);
            }
        }
    }
}
