/*
 * Read access to the current wheels and the previous wheels, both as read-only lists.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using System.Collections.Generic;

namespace BRITEVEX.WheelOfStarsV2.Common.Storage
{
    internal interface IWheelStorage
    {
        IReadOnlyList<WheelModel> Wheels {get;}
        
        IReadOnlyList<WheelModel> PrevWheels { get; }
    }
}
