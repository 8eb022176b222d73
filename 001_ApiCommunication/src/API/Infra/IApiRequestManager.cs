/*
 * Three MakeRawRequest overloads that differ in how server error codes are tolerated: a params
 * list of ignored codes, one flag to ignore all codes, or allowed codes together with a query
 * builder and media type. RequestConveyor calls each of them inside its step chain.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;

namespace ApiCommunication.API.Infra
{
  public interface IApiRequestManager
  {
    Task<ApiResponse<T>> MakeRawRequest<T>(RpcAddress rpcAddress, object request, params long[] ignoredErrorCodes) where T : class;
    Task<ApiResponse<T>> MakeRawRequest<T>(RpcAddress rpcAddress, object request, bool ignoreAllErrorCodes = false, Func<object, string> createQuery = null, string mediaType = "application/x-www-form-urlencoded", bool ensureResponseSuccess = true) where T : class;
    Task<ApiResponse<T>> MakeRawRequest<T>(RpcAddress rpcAddress, object request, Func<object, string> createQuery = null, string mediaType = "application/x-www-form-urlencoded", long[] allowedErrorCodes = null) where T : class;
  }
}
