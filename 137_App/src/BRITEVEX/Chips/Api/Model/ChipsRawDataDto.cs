using System.Collections.Generic;

namespace BRITEVEX.Chips.Api.Model
{
    /// <summary>
    /// Server-side counters by name, as the chips service reads them: whole numbers that fit an int are ints, other
    /// numbers doubles, objects dictionaries and arrays object arrays. Data is null when the read failed.
    /// </summary>
    public class ChipsRawDataDto
    {
        public Dictionary<string, object> Data;
    }
}
