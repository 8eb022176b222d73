/*
 * A poll's extra data; background is its background image URL.
 */
namespace BRITEVEX.ChoosePromo.API.Dto
{
    public class PollDataDto
    {
        public string background;
    }
}
