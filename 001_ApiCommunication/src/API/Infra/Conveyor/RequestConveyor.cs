/*
 * Sends each request through the IApiRequestManager wrapped in every configured conveyor step and
 * reports the outcome in three forms. MakeRequest returns only the result's data, MakeRequestSafe
 * the whole UniformResponse, and MakeRawRequest the ApiResponse itself. MakeRawRequest never
 * throws, since its failures come back inside the response, while the other methods let exceptions
 * propagate.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Core;
using Core.Http;
using Core.Utils;

namespace ApiCommunication.API.Infra.Conveyor
{
  public class RequestConveyor : IRequestConveyor {

    private readonly IApiRequestManager _apiRequestManager;

    public RequestConveyor(IApiRequestManager apiRequestManager)
    {
      _apiRequestManager = apiRequestManager;
    }

    /// <summary>
    /// Must be assigned before the first request; Decorate enumerates it on every call, and its
    /// order sets how the steps nest.
    /// </summary>
    public IEnumerable<IRequestConveyorStep> Steps { get; set; }

    public async Task<T> MakeRequest<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams reqParams,
      Func<object, string> createQuery = null, string mediaType = "application/x-www-form-urlencoded")
      where T : class
    {
      ApiResponse<T> apiResponse = null;
      try
      {
        // requestDtoFactory is invoked inside the innermost call, so each attempt a step makes
        // builds a fresh request object.
        apiResponse = await TaskUtils.Run<ApiResponse<T>>(() => Decorate(() => _apiRequestManager.MakeRawRequest<T>(rpcAddress, requestDtoFactory(), false, createQuery, mediaType), reqParams)(), CancellationToken.None);
      }
      catch (AppException)
      {
        throw;
      }
      return apiResponse != null ? apiResponse.GetResult().Data : throw new NoResponseException("Improper conveyor step implementation");
    }

    public async Task<UniformResponse<T>> MakeRequestSafe<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams reqParams,
      params long[] allowedErrorCodes) where T : class
    {
      ApiResponse<T> apiResponse = null;
      try
      {
        apiResponse = await TaskUtils.Run<ApiResponse<T>>(() => Decorate(() => _apiRequestManager.MakeRawRequest<T>(rpcAddress, requestDtoFactory(), allowedErrorCodes), reqParams)(), CancellationToken.None);
      }
      catch (AppException)
      {
        throw;
      }
      return apiResponse != null ? apiResponse.GetResult() : throw new NoResponseException("Improper conveyor step implementation");
    }
    public async Task<UniformResponse<T>> MakeRequestSafe<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams reqParams, 
      Func<object, string> createQuery = null, string mediaType = "application/x-www-form-urlencoded", long[] allowedErrorCodes = null) where T : class
    {
      ApiResponse<T> apiResponse = null;
      try
      {
        apiResponse = await TaskUtils.Run<ApiResponse<T>>(() => Decorate(() => _apiRequestManager.MakeRawRequest<T>(rpcAddress, requestDtoFactory(), createQuery, mediaType, allowedErrorCodes), reqParams)(), CancellationToken.None);
      }
      catch (AppException)
      {
        throw;
      }
      return apiResponse != null ? apiResponse.GetResult() : throw new NoResponseException("Improper conveyor step implementation");
    }

    public async Task<ApiResponse<T>> MakeRawRequest<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory, RequestExecutionParams reqParams, bool ignoreErrorCodes, 
      Func<object, string> createQuery = null, string mediaType = "application/x-www-form-urlencoded", bool ensureResponseSuccess = true)
      where T : class
    {
      try
      {

        var apiResponse = await TaskUtils.Run<ApiResponse<T>>(() => Decorate(() => _apiRequestManager.MakeRawRequest<T>(rpcAddress, requestDtoFactory(), ignoreErrorCodes, createQuery, mediaType, ensureResponseSuccess), reqParams)(), CancellationToken.None);
        // A null from the step chain becomes a response carrying NoResponseException over a
        // placeholder HTTP response built from the address's method, so callers always get an
        // object.
        return apiResponse ?? new ApiResponse<T>(rpcAddress, new HttpResponse<string>(new HttpRequest(rpcAddress.HttpMethod, rpcAddress.RpcMethod, responseContentType: "application/x-www-form-urlencoded"), new NoResponseException("Improper conveyor step implementation")), new NoResponseException("Improper conveyor step implementation"));
      }
      catch (Exception e)
      {
        // Any exception, cancellation included, comes back inside a response of the same
        // placeholder shape, with the original exception as its error.
        return new ApiResponse<T>(rpcAddress, new HttpResponse<string>(new HttpRequest(rpcAddress.HttpMethod, rpcAddress.RpcMethod, responseContentType: "application/x-www-form-urlencoded"), new NoResponseException("Improper conveyor step implementation")), e);
      }
    }

    /// <summary>
    /// Each step wraps the function built so far, so the last step is outermost: with steps [A, B],
    /// B.Process runs first and calls A.Process, which calls the manager.
    /// </summary>
    private Func<Task<ApiResponse<TResult>>> Decorate<TResult>(Func<Task<ApiResponse<TResult>>> func, RequestExecutionParams reqParams) {
      foreach (var step in Steps) {
        // The copy pins the current function for this closure; capturing func itself would make
        // each step call the final wrapper and recurse without end.
        var funcCopy = func;
        func = () => step.Process(funcCopy, reqParams);
      }
      return func;
    }

  }
}
