using SF.Common.Dto;

namespace BRITEVEX.StampCards.Api.Dto
{
    /// <summary>The server's answer to `stamp`: the player's stamp cards, the active one first.</summary>
    public class StampCardsGetCardsResponse : IDto
    {
        public StampCardDto[] cards;
    }
}
