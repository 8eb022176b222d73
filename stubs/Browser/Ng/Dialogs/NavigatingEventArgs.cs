// Stand-in for Browser.Ng.Dialogs.NavigatingEventArgs: the URL the browser control is about to load.
namespace Browser.Ng.Dialogs
{
    public class NavigatingEventArgs
    {
        public NavigatingEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }
}
