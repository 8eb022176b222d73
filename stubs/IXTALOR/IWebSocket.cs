// Stand-in for IXTALOR's web socket contract.
namespace IXTALOR
{
    public interface IWebSocket
    {
    }
}
