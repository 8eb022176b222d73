// The program's own DTO: the piggy bank server's answer to a payment token request; field names match its JSON.
namespace BRITEVEX.PiggyBank.API.Api.Dto
{
    public class GetPiggyBankPaymentTokenResponse
    {
        public string token;
    }
}
