/*
 * Looks up the world position of an icon cell: the game-field index picks a per-field entry from
 * the held PositionOnReelsDto, and that entry turns the reel and line indexes into a world
 * position.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter
{
    using Features.Dto.Icons;
    using Monosyne;
    using SlotState.Dto;

    public class ByIconLocationPositionProvider : IByIconLocationPositionProvider
    {
        private readonly PositionOnReelsDto _positionOnReelsDto;
        public ByIconLocationPositionProvider(PositionOnReelsDto positionOnReelsDto)
        {
            _positionOnReelsDto = positionOnReelsDto;
        }

        public Vector2D GetPosition(IIconLocation iconLocation)
        {
            return _positionOnReelsDto
                .GetPositionOnReelsEngineDto(iconLocation.GameFieldIndex).GetWorldPositionOnReels(
                        iconLocation.ReelIndex,
                        iconLocation.LineIndex
                    );
        }

    }
}
