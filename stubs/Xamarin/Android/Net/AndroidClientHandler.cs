// Stand-in for Xamarin.Android's native HTTP handler: .NET's HttpClientHandler.
namespace Xamarin.Android.Net
{
    public class AndroidClientHandler : System.Net.Http.HttpClientHandler
    {
    }
}
