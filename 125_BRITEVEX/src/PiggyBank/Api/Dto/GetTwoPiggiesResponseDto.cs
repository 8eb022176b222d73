/*
 * Pairs two piggy bank states; either field is null when the server omits it.
 */
namespace BRITEVEX.PiggyBank.Api.Dto
{
    public class GetTwoPiggiesResponseDto
    {
        public GetPiggyBankResponse firstPiggy;
        public GetPiggyBankResponse secondPiggy;
    }
}
