/*
 * Sends a mini game's server requests through IMiniGameApi and turns each response into an engine
 * DTO with a caller-supplied converter. The start response comes from the constructor or from
 * ProcessBonusStart, and ProcessStart and ProcessRestore convert that stored value. Action and
 * scatter requests keep their latest response in LastBonusResponse and LastScatterResponse. A
 * request that does not complete raises OperationCanceledException, which
 * MiniGameNewEngineAdapter.Start reports as a cancellation rather than an error.
 */
using System.Threading.Tasks;

using BRITEVEX.GameNRE.Model;

using NewMinigameEngine.Core;
using NewMinigameEngine.Exceptions;
using NewMinigameEngine.Selections;

using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.MiniGames.Infra
{
  // using Networking.Api; (a namespace the program does not hold; nothing of it is used here)

  using Newtonsoft.Json;

  /// <summary>
  /// Base for converters from a bonus CommonResponse to a DTO, as taken by Process,
  /// ProcessBonusStart, ProcessStart and ProcessRestore; ScatterConverter does the same for scatter
  /// responses.
  /// </summary>
  public abstract class ServerConverter<TDto> : IConverter<CommonResponse, TDto> where TDto : DtoBase
  {
    public abstract TDto Convert(CommonResponse response);
  }

  public abstract class ScatterConverter<TDto> : IConverter<SpinMiniGameWinResponse, TDto> where TDto : DtoBase
  {
    public abstract TDto Convert(SpinMiniGameWinResponse response);
  }

  public partial class Processor
  {
    private CommonResponse _startResponse;

    /// <summary>
    /// Null after the one-argument constructor until InitWithMiniGameApi is called; each request
    /// method dereferences it.
    /// </summary>
    private IMiniGameApi _miniGameApi;

    /// <summary>
    /// Actions which are requested at mini game start
    /// </summary>
    public CommonResponse StartResponse => _startResponse;

    public CommonResponse LastBonusResponse { get; private set; }

    public SpinMiniGameWinResponse LastScatterResponse { get; private set; }

    public Processor(CommonResponse startResponse)
    {
      _startResponse = startResponse;
    }

    public Processor(IMiniGameApi miniGameApi, CommonResponse startResponse)
    {
      _miniGameApi = miniGameApi;
      _startResponse = startResponse;
    }

    public void InitWithMiniGameApi(IMiniGameApi miniGameApi)
    {
      _miniGameApi = miniGameApi;
    }

    public async Task<TDto> Process<TDto>(SelectionResult selectionResult, ServerConverter<TDto> converter, bool skipProcessCheat = false)
      where TDto : DtoBase
    {
      var additional = GetAddInfo(selectionResult.AddInfo);
      var result = await _miniGameApi.BonusActionRequest(selectionResult.SelectedIndex, additional);
      if (!result.IsCompleted)
      {
        throw new System.OperationCanceledException("Bonus action request is failed");
      }

      var response = result.Result;
      // Stored before the selection check and the conversion, so it holds this response even if
      // either of those throws.
      LastBonusResponse = response;

      if (response.userSelection != selectionResult.SelectedIndex && !skipProcessCheat)
      {
        ProcessCheat(selectionResult, response);
      }

      return converter.Convert(response);
    }

    public async Task<TDto> ProcessScatter<TDto>(SelectionResult selectionResult, ScatterConverter<TDto> converter)
      where TDto : DtoBase
    {
      var result = await _miniGameApi.ScatterActionRequest(selectionResult.SelectedIndex);
      if (!result.IsCompleted)
      {
        throw new System.OperationCanceledException("Scatter action request is failed");
      }

      var response = result.Result;

      LastScatterResponse = response;

      return converter.Convert(response);
    }

    public async Task<TDto> ProcessBonusStart<TDto>(ServerConverter<TDto> converter)
      where TDto : DtoBase
    {
      var startResult = await _miniGameApi.StartBonusGameRequest(0);
      if (!startResult.IsCompleted)
      {
        throw new System.OperationCanceledException("Start bonus action request is failed");
      }

      // Replaces any start response given to the constructor, so later ProcessStart and
      // ProcessRestore calls convert the new one.
      _startResponse = startResult.Result;
      return ProcessStart(converter);
    }

    private static string GetAddInfo(object o)
    {
      if (o == null)
      {
        return null;
      }

      // Only an object whose exact type is Dictionary<string, object> is serialised to JSON, e.g.
      // a "row" entry of 2 gives {"row":2}; subclasses and other types fall back to ToString.
      if (o.GetType() == typeof(System.Collections.Generic.Dictionary<string, object>))
      {
        return JsonConvert.SerializeObject(o);
      }

      return o.ToString();
    }

    public TDto ProcessStart<TDto>(ServerConverter<TDto> converter)
      where TDto : DtoBase
    {
      if (_startResponse == null)
      {
        throw new NoResponseException("Start response can not be null");
      }

      return converter.Convert(_startResponse);
    }

    public TDto ProcessRestore<TDto>(ServerConverter<TDto> converter)
      where TDto : DtoBase
    {
      if (_startResponse == null)
      {
        throw new NoResponseException("Start response can not be null");
      }

      return converter.Convert(_startResponse);
    }
  }
}
