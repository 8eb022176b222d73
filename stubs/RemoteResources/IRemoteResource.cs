// Stand-in for the remote resources library's resource contract (RemoteResources): a resource a bundle downloads, from
// its address, into a file of its name.
namespace RemoteResources
{
    public interface IRemoteResource
    {
        string FileName { get; }

        string Url { get; }
    }
}
