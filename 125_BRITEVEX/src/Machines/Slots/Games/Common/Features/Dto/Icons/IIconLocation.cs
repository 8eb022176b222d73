/*
 * Locates an icon by game field index, reel index and line index.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons
{
    public interface IIconLocation
    {
        int GameFieldIndex { get; }
        int ReelIndex { get; }
        int LineIndex { get; }
    }
}
