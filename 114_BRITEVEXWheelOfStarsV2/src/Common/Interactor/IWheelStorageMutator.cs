/*
 * Updates stored wheels either as a whole list or one wheel at a time.
 */
using System.Collections.Generic;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.Common.Interactor
{
    internal interface IWheelStorageMutator
    {
        void UpdateWheels(IList<WheelModel> wheels);
        void UpdateWheel(WheelModel newWheel);
    }
}
