/*
 * Retries a request call, when its params allow, after a NoResponseException whose status code
 * some injected policy accepts. Each attempt is timed, and before the next one the step waits out
 * the rest of a minimal slice. That slice comes from a 429 Retry-After header or from the
 * settings' per-attempt table. While offline the step polls network status instead of sleeping.
 * Any other failure ends the loop, returning the failed response or rethrowing when no response
 * came.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using ApiCommunication.Http;
using ApiCommunication.Http.RetryPolicies;
using ApiCommunication.Network;
using Core;
using Core.Network;

namespace ApiCommunication.API.Infra.Conveyor
{
  public class RepeatRequestConveyorStep : IRequestConveyorStep
  {
    private const int TooManyRequestsStatusCode = 429;

    private readonly IClientHttpSettings _httpSettings;
    private readonly INetworkStatusMonitor _networkMonitor;
    private readonly IEnumerable<IRetryPolicy> _retryPolicies;

    public RepeatRequestConveyorStep(IClientHttpSettings httpSettings, INetworkStatusMonitor networkMonitor, IEnumerable<IRetryPolicy> retryPolicies)
    {
      _httpSettings = httpSettings;
      _networkMonitor = networkMonitor;
      _retryPolicies = retryPolicies;
    }

    public async Task<ApiResponse<T>> Process<T>(Func<Task<ApiResponse<T>>> func, RequestExecutionParams reqParams)
    {
      if (!reqParams.IsRetryAllowed)
      {
        return await func.Invoke();
      }
      var trialNo = 0;
      // Counts all attempts, not just retries: a table of three wait times allows four calls, and
      // the index trialNo - 1 never leaves the table.
      var maxNumberOfRetries = _httpSettings.MinimalResponseTimesInMs.Length + 1;
      ApiResponse<T> result;
      while (true)
      {
        trialNo++;
        var totalProcessingTime = Stopwatch.StartNew();
        ApiResponse<T> response = null;
        try
        {
          response = await func.Invoke();
          response.EnsureSuccess();
          result = response;
          break;
        }
        catch (NoResponseException e)
        {
          if (trialNo < maxNumberOfRetries && CanRetry(e.StatusCode))
          {
            var minimalTimeSlice = GetMinimalTimeSlice(response, trialNo - 1);

            // Time spent in the failed attempt counts toward the slice: a 2000 ms slice after a
            // 500 ms attempt waits 1500 ms, and a slower attempt retries at once.
            var sleepTime = Math.Max(minimalTimeSlice - (int)totalProcessingTime.ElapsedMilliseconds, 0);

            if (sleepTime > 0)
            {
              if (_networkMonitor.Status.IsConnected)
              {
                await Task.Delay(sleepTime);
              }
              else
              {
                // Offline, it polls every NetworkCheckIntervalMs and retries once the network is
                // back or the slice has elapsed, whichever comes first.
                while (!_networkMonitor.Status.IsConnected && totalProcessingTime.ElapsedMilliseconds < minimalTimeSlice)
                {
                  await Task.Delay(_httpSettings.NetworkCheckIntervalMs);
                }
              }
            }
            response = null;
          }
          else
          {
            result = response;
            break;
          }
        }
        catch (Exception)
        {
          // A failed answer carries its failure (and what the server said) back to the caller; a
          // call that threw has no answer, so its exception goes on.
          if (response == null)
          {
            throw;
          }
          result = response;
          break;
        }
      }
      return result;
    }

    private int GetMinimalTimeSlice<T>(ApiResponse<T> response, int trialNo)
    {
      var responseHeaders = response.HttpResponse;
      // A 429 answer overrides the settings table: a Retry-After of whole seconds, e.g. "5",
      // becomes 5000 ms, and an unparsable or missing value falls back to 1000 ms.
      if ((int?)responseHeaders.StatusCode == TooManyRequestsStatusCode
          && responseHeaders.Headers.TryGet("Retry-After", out var retryItems))
      {
        try
        {
          return (int)TimeSpan.FromSeconds(Convert.ToInt32(retryItems[0])).TotalMilliseconds;
        }
        catch (Exception)
        {
          // ignored
        }
        return 1000;
      }
      if ((int?)responseHeaders.StatusCode == TooManyRequestsStatusCode)
      {
        return 1000;
      }
      // Other codes use the zero-based attempt index, so the first retry waits
      // MinimalResponseTimesInMs[0].
      return _httpSettings.MinimalResponseTimesInMs[trialNo];
    }

    private bool CanRetry(HttpStatusCode? errorCode)
    {
      // A missing status code is never retried; otherwise one accepting policy is enough.
      return errorCode.HasValue
             && _retryPolicies.Any(e => e.CanRetry((int)errorCode.Value));
    }
  }
}
