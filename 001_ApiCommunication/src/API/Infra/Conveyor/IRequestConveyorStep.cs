/*
 * One wrapping stage around a request call, given the call and execution params.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;

namespace ApiCommunication.API.Infra.Conveyor
{
  public interface IRequestConveyorStep
  {
    Task<ApiResponse<T>> Process<T>(Func<Task<ApiResponse<T>>> func, RequestExecutionParams reqParams);
  }
}
