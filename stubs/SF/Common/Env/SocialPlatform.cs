// Stand-in for the framework's SF.Common.Env.SocialPlatform: the network a login mode signs in through, which
// IClientTypeResolver turns into the client type the server knows. The guest (device) login's platform is
// StandaloneRuWebFb, as 066's resolvers name it; None is the platform of no login.
namespace SF.Common.Env
{
    public enum SocialPlatform
    {
        None,
        StandaloneRuWebFb
    }
}
