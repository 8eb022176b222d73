/*
 * One option the server recorded for a vote, by its id.
 */
namespace BRITEVEX.ChoosePromo.API.Dto
{
    public class PostedChoiceDto
    {
        public int id;
    }
}
