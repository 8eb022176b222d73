// Stand-in for the framework's HTTP settings (Core.Http.HttpSettings); no setting is read yet.
namespace Core.Http
{
    public class HttpSettings
    {
    }
}
