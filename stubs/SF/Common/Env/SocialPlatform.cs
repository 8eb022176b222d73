// Stand-in for the framework's SF.Common.Env.SocialPlatform: the network a login mode signs in through, which
// IClientTypeResolver turns into the client type the server knows. The guest (device) login's platform is
// StandaloneRuWebFb, as 066's resolvers name it; None is the platform of no login.
namespace SF.Common.Env
{
    public enum SocialPlatform
    {
        None,
        StandaloneRuWebFb,
        // The networks as 066's client type resolvers name them: Facebook, Apple sign-in, Mail.ru, Odnoklassniki,
        // the OneConnect sign-in, Vkontakte, and two web portals' own sign-ins.
        Fb,
        Ac,
        Mm,
        Od,
        Oc,
        Vk,
        Spil,
        Yj,
        // The same platforms under the names 075's relogin executor reads them by.
        Standalone = StandaloneRuWebFb,
        Mailru = Mm,
        Odnoklassniki = Od,
        OneConnect = Oc,
        Vkontakte = Vk
    }
}
