// Stand-in for Browser.Ng.ISession (the maker's browser library): a session that a session storage keeps under its PathKey.
namespace Browser.Ng
{
    public interface ISession
    {
        /// <summary>The key the session is stored under (the network clients use their app id).</summary>
        string PathKey { get; }
    }
}
