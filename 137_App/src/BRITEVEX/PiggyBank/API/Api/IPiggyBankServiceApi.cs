// The program's own contract: the piggy bank's server calls that the piggy service uses (125/PiggyBank's PiggyBankServiceApi).
using System.Threading.Tasks;
using BRITEVEX.PiggyBank.API.Api.Dto;

namespace BRITEVEX.PiggyBank.API.Api
{
    public interface IPiggyBankServiceApi
    {
        /// <summary>The payment token of a piggy purchase (game server's piggy bank "v2/&lt;user&gt;/token").</summary>
        Task<GetPiggyBankPaymentTokenResponse> GetPiggyBankPaymentToken();
    }
}
