/*
 * Data shape with a userId string and a long exp value.
 */
namespace BRITEVEX.Authentication.Login.Model.Dto
{
    public class RefreshTokenDto
    {
        public string userId;
        public long exp;
    }
}
