// Stand-in for the maker's login framework (SM.Login.API.Command.LogoutBaseCommand): the logout the container hands out
// (one implementation per platform); Execute runs the platform's logout flow.
using System.Threading.Tasks;

namespace SM.Login.API.Command
{
    public abstract class LogoutBaseCommand
    {
        public Task Execute() => RunLogoutFlow();

        protected abstract Task RunLogoutFlow();
    }
}
