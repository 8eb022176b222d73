/*
 * Bonus game configuration: builds a controller from game data and an untyped extra argument, and
 * exposes holder id, asset tag and background description.
 */
namespace BRITEVEX.BonusGame.Contracts
{
    using global::BonusGame.Api.Model.Dto;
    using BRITEVEX.BonusGame.Backgrounds;
    using BRITEVEX.BonusGame.Controller;

    public interface IBonusGameConfiguration
    {
        BonusGameControllerUnitResultInterruptableWrap GetController(BonusGameData bonusGameData, object additionalInfo);
        string HolderId { get; }

        string AssetTag { get; }

        MfeBackgroundDto MfeDescription { get; }
    }
}
