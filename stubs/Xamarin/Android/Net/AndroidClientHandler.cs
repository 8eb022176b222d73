// Stand-in for Xamarin.Android's native HTTP handler: .NET's HttpClientHandler, over the device's network (requests for
// the social networks' hosts reach their stand-ins, SocialNetworks.StandInRoutes).
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Android.Net
{
    public class AndroidClientHandler : System.Net.Http.HttpClientHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            request.RequestUri = SocialNetworks.StandInRoutes.Route(request.RequestUri);
            return base.SendAsync(request, cancellationToken);
        }
    }
}
