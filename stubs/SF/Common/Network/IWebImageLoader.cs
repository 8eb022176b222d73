// Stand-in for the framework's web image loader (SF.Common.Network): what web image nodes load their picture with.
namespace SF.Common.Network
{
    public interface IWebImageLoader
    {
    }
}
