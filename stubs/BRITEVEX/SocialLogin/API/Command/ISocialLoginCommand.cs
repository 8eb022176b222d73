// Stand-in for the framework's social-login command contract (BRITEVEX.SocialLogin.API.Command): a feature asks for the
// "connect a social account" flow under the root controller named RootName, reporting Source.
using System.Threading.Tasks;

namespace BRITEVEX.SocialLogin.API.Command
{
    public interface ISocialLoginCommand
    {
        Task Execute(SocialLoginParams param);
    }

    public class SocialLoginParams
    {
        public SocialLoginParams(string rootName, string source)
        {
            RootName = rootName;
            Source = source;
        }

        public string RootName { get; }

        public string Source { get; }
    }
}
