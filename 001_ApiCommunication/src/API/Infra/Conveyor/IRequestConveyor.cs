using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;

namespace ApiCommunication.API.Infra.Conveyor
{
  /// <summary>
  /// Entry point for executing API requests through the conveyor steps.
  /// </summary>
  public interface IRequestConveyor
  {
    /// <summary>
    /// Simple request for REST api. Does not perform full server response parsing. 
    /// If there is any not success response - it will throw an exception.
    /// Can be used for content that has to be of certain quality - like tokens, serverTime, etc. 
    /// (info queries that are critical) 
    /// Returns only T object! Without execution params the request is made once, with the session.
    /// </summary>
    Task<T> MakeRequest<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams reqParams = default,
      Func<object, string> createQuery = null, string contentType = "application/x-www-form-urlencoded") where T : class;

    /// <summary>
    /// Safe request execution - resulting in no exceptions, except for the cancelled request 
    /// In a case of negative error code response or unsuccessful http response - returned object will contain errorCode with the appropriate information.
    /// It is the reason this method only accepts UniformResponse as an output.
    /// Can be used for general queries, when we can not control if for example service is available or not.
    /// </summary>
    Task<UniformResponse<T>> MakeRequestSafe<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams reqParams,
      params long[] allowedErrorCodes) where T : class;

    /// <summary>
    /// Safe request execution - resulting in no exceptions, except for the cancelled request 
    /// In a case of negative error code response or unsuccessful http response - returned object will contain errorCode with the appropriate information.
    /// It is the reason this method only accepts UniformResponse as an output.
    /// Can be used for general queries, when we can not control if for example service is available or not.
    /// </summary>
    Task<UniformResponse<T>> MakeRequestSafe<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams reqParams, 
      Func<object, string> createQuery = null, string contentType = "application/x-www-form-urlencoded", long[] allowedErrorCodes = null) where T : class;

    /// <summary>
    /// Execution of the request - having all control of the response result. 
    /// No parsing is performed, as well as no result evaluation is done. 
    /// It has also overloads usable to bypass all cross cutting concerns  (like ensure response success)
    /// - handling the situations where the stream is received and not the json.
    /// It can not be used for unknown type of the response or when we have to deserialize the response only in case the response is successful (_ignoreErrors false in deserialization terms means error will not be ignored and only parsed in any case)
    /// </summary>
    Task<ApiResponse<T>> MakeRawRequest<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams reqParams, bool ignoreErrorCodes = false, 
      Func<object, string> createQuery = null, string mediaType = "application/x-www-form-urlencoded", bool ensureResponseSuccess = true) where T : class;
  }
}
