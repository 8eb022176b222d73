/*
 * Contract that writes one key and value into a string dictionary and returns a bool.
 */
using System.Collections.Generic;

namespace BRITEVEX.XA.Common.Utils
{
    public interface IParamsFiller
    {
        bool Fill(string key, object value, Dictionary<string, string> dict);
    }
}
