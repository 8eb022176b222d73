// Stand-in for the framework's SF.Common.Env.IClientTypeResolver: the client type this build is for a social
// platform (AndroidClientTypeResolver answers for the Android Google Play build).
namespace SF.Common.Env
{
    public interface IClientTypeResolver
    {
        ClientType Resolve(SocialPlatform socialPlatform);
    }
}
