// Stand-in for the framework's HTTP settings source (Core.Http.IHttpSettingsProvider), implemented by 083's
// HttpSettingsProvider.
namespace Core.Http
{
    public interface IHttpSettingsProvider
    {
        HttpSettings GetHttpSettings();
    }
}
