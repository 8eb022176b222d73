/*
 * Raises BonusGameDetected with the data of a detected bonus game.
 */
using System;
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Contracts
{
    public interface IBonusGameDetector
    {
        event Action<BonusGameData> BonusGameDetected;
    }
}
