/*
 * Item info read from JSON; Feature defaults to -1 and Active defaults to true.
 */
using SF.Common.Dto;

namespace BRITEVEX.PreciousGemstone.BonusGameContainer.Models
{
    public class ItemInfoDto : IDto
    {
        public bool Selected;
        public int GroupId;
        public int Feature = -1;
        public bool Active = true;
    }
}
