/*
 * Receives feature data as a string-keyed dictionary of untyped values.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.SlotEngine
{
    public interface IFeatureCore 
    {
        void InitData(Dictionary<string, object> data);
    }
}
