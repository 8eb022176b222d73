/*
 * One panel line: a progress value, text, background and character images, and the id of its
 * character.
 */
using SF.Common.Dto;

namespace BRITEVEX.StoriesMissions.Dto.Assets
{
    public class PanelLineDto : IDto
    {
        public double progress;
        public string text;
        public string backgroundImage;
        public string characterImage;
        public string characterId;
    }
}
