// Stand-in for the framework's web image node provider contract (SF.Common.UI.Controls.V3.Factory): a node showing the
// picture at a URL, once it has loaded within the time given; null when it could not.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SF.Common.UI.Controls.V3.Factory
{
    public interface IWebImageNodeProvider
    {
        Task<WebImageNode> GetNodeWithImage(string url, CancellationToken token, TimeSpan timeout);
    }
}
