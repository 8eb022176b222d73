using System.Threading.Tasks;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Command;
using SF.Common.SocialNetwork;

namespace BRITEVEX.Mobile.Relogin.Platforms
{
    /// <summary>
    /// The Vkontakte step of 075's relogin executor, which its Vkontakte relogin calls and the tree does not hold: as its
    /// Mail.ru and Odnoklassniki steps, the network's own login (081's command) before the game server's.
    /// </summary>
    public partial class PlatformsMobileReloginExecutor
    {
        private async Task SocialReloginToVkontakte()
        {
            try
            {
                Log.Info("Perform social relogin to Vkontakte.");
                await this._commandFactory.Get<ILoginToVkontakteCommand>().Login();
            }
            catch (SocialNetworkException exc)
            {
                Log.Error("Failed social relogin to Vkontakte.", exc);
                throw new ApiCommunication.Exceptions.ApiResponseException(
                    "Social login to Vkontakte failed. Check logged error.");
            }
        }
    }
}
