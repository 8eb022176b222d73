/*
 * Builds and returns one line config info, taking no arguments.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder.Builders
{
    public interface ILineInfoBuilder
    {
        LineConfigInfo Build();
    }
}
