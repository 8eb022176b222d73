/*
 * Holds text to be sent as named parts; each part's name and content are readonly and set only by
 * its constructor.
 */
namespace BRITEVEX.Clans.Arena.Model.ContentModerate.Dto
{
    public class ClanContentDto
    {
        public ClanContentPartDto[] parts;
    }

    public class ClanContentPartDto
    {
        public readonly string name;
        public readonly string content;

        public ClanContentPartDto(string name, string content)
        {
            this.name = name;
            this.content = content;
        }
    }
}
