/*
 * Describes which MFE backgrounds a bonus game supports; the handler loads the listed ids only
 * when Implemented is true.
 */
using System.Collections.Generic;

namespace BRITEVEX.BonusGame.Backgrounds
{
    public class MfeBackgroundDto
    {
        public readonly bool Implemented;
        public readonly IReadOnlyList<string> Ids;

        public MfeBackgroundDto(bool implemented, IReadOnlyList<string> ids)
        {
            Implemented = implemented;
            Ids = ids;
        }
    }
}
