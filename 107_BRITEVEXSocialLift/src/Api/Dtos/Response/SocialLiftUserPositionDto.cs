/*
 * A position given as a type string and an integer id, shared by the other position DTOs.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response
{
    public class SocialLiftUserPositionDto
    {
        public string type;
        public int id;
    }
}
