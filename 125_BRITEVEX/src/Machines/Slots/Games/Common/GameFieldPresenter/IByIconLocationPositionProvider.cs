/*
 * Maps an icon location to a 2D position vector.
 */
using Monosyne;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter
{
    public interface IByIconLocationPositionProvider
    {
        Vector2D GetPosition(IIconLocation iconLocation);
    }
}
