/*
 * Keeps the current wheel list and the one before it. Each update moves the old current list into
 * PrevWheels and stores an array copy of the new list.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.Common.Storage {
    internal class WheelStorage : IWheelStorageMutable, IWheelStorage {
        public IReadOnlyList<WheelModel> Wheels { get; private set; }
        public IReadOnlyList<WheelModel> PrevWheels { get; private set; }

        public void UpdateWheels(IList<WheelModel> wheels) {
            // On the first call Wheels is null, so PrevWheels becomes an empty list rather than
            // null.
            PrevWheels = (IReadOnlyList<WheelModel>)Wheels?.ToArray() ?? new List<WheelModel>();
            Wheels = wheels.ToArray();
        }
    }
}
