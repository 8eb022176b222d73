/*
 * A data object with two public string fields, from and to, and no behavior.
 */
using System.Linq;

namespace BRITEVEX.MyDearPuppyMap.UI
{
    public class MyDearPuppyMapFromToDto
    {
        public string from;
        public string to;
    }
}
