/*
 * Raises GameReceived with a PuzzleGameActivationDto; subscribers attach their handlers to that
 * single event.
 */
using System;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Service.Dto;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Service
{
    public interface IHeroGameMessagingService
    {
        event Action<PuzzleGameActivationDto> GameReceived;
    }
}
