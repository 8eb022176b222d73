// Stand-in for the framework's Android client type resolver (SF.Common.Env): the Android Google Play build's
// client type per social platform; a platform the build has no client type for is an error.
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.Env
{
    public class AndroidClientTypeResolver : IClientTypeResolver
    {
        public ClientType Resolve(SocialPlatform socialPlatform)
        {
            switch (socialPlatform)
            {
                case SocialPlatform.StandaloneRuWebFb:
                    return ClientType.AndroidGoogleStandalone;
                case SocialPlatform.Od:
                    return ClientType.AndroidGoogleOdnoklassniki;
                case SocialPlatform.Vk:
                    return ClientType.AndroidGoogleVkontakte;
                case SocialPlatform.Fb:
                    return ClientType.AndroidGoogleFacebook;
                case SocialPlatform.Ac:
                    return ClientType.AndroidGoogleAppleSignIn;
                case SocialPlatform.Mm:
                    return ClientType.AndroidGoogleMailru;
                case SocialPlatform.Oc:
                    return ClientType.AndroidGoogleOneConnect;
                default:
                    throw new InvalidOperationException($"No Android client type for social platform {socialPlatform}.");
            }
        }
    }

    public class ClientTypeResolverModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<AndroidClientTypeResolver>().As<IClientTypeResolver>().SingleInstance();
        }
    }
}
