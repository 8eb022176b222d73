/*
 * Adds replacement of the wheel list to the read-only wheel storage.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using System.Collections.Generic;

namespace BRITEVEX.WheelOfStarsV2.Common.Storage
{
    internal interface IWheelStorageMutable : IWheelStorage
    {
        void UpdateWheels(IList<WheelModel> wheels);
    }
}
