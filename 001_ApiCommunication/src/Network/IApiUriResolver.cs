/*
 * Turns an RPC address into the URI string for its request.
 */
namespace ApiCommunication.Network
{
  public interface IApiUriResolver
  {
    string Resolve(RpcAddress rpcAddress);
  }
}
