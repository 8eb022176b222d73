/*
 * Fetches a named settings group from the game settings service and turns the raw payload into a
 * typed model. GetSettings runs GetSettingsInternal under an execution strategy whose fallback
 * value for recoverable exceptions is null. A null result becomes a Fail response, and any other
 * result is handed to the caller's builder. GetSettingsInternal posts a form-encoded body to the
 * segmented settings endpoint, with the settings name under the "keys" field, through the
 * communicator built in the constructor.
 */
using System.Threading.Tasks;
using BRITEVEX.GameSettings.Model.Response;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Model.UniformRequest;
using Core.Http;
using BRITEVEX.Contracts.Api;
using BRITEVEX.GameSettings.Model.Builder;
using SF.Common.Utils;

namespace BRITEVEX.GameSettings.Api
{
  public class GameSettingsApi : IGameSettingsApi
  {
    #region Constants
    private const string KeysFieldName = "keys";
    #endregion Constants

    #region Fields
    private readonly IRequestConveyor _requestConveyor;

    private readonly IExecutionStrategies _executionStrategies;

    private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _serverCommunicator;
    #endregion Fields

    #region Constructors
    public GameSettingsApi(IRequestConveyor requestConveyor, IExecutionStrategies executionStrategies, IServerCommunicatorBuilder communicatorBuilder)
    {
      _requestConveyor = requestConveyor;
      _executionStrategies = executionStrategies;

      // The communicator is built once here and reused by every request this instance makes.
      _serverCommunicator = communicatorBuilder.Build("stage_data:game_settings_service_path", ServerCommunicatorType.General);
    }
    #endregion Constructors

    #region Methods

    public async Task<GetSettingsResponse<T>> GetSettings<T, TBuilder>(string settingsName, TBuilder modelBuilder) where TBuilder: IModelBuilderBase<T>
    {
      var response = await Core.Utils.Exec.AsyncBlock(() => this.GetSettingsInternal(settingsName)).With(func => this._executionStrategies.ReturnOnRecoverableException(func, default(ValuesModel))).Build();
      // A null result, whether from the fallback or from the request itself, maps to Fail with a
      // default model, and the builder is never called.
      if (response == null)
      {
        return new GetSettingsResponse<T>(SettingsResponseStatus.Fail, default(T));
      }

      // The builder gets the raw values object unchanged and must cope with whatever shape it has.
      T model = modelBuilder.Build(response.values);
      return new GetSettingsResponse<T>(SettingsResponseStatus.Success, model);
    }

    private async Task<ValuesModel> GetSettingsInternal(string settingsName)
    {
      System.Func<object> reqBodyGenerator = () => new UniformRequest().WithField(KeysFieldName, settingsName);
      var rpcAddress = new RpcAddress(
          this._serverCommunicator
          , "public/v1/settings/segmented"
          , RequestPlacement.Body
          , HttpMethod.Post
      );

      return await this._requestConveyor.MakeRequest<ValuesModel>(rpcAddress, reqBodyGenerator, new RequestExecutionParams(true), contentType: "application/x-www-form-urlencoded");
    }
    #endregion Methods
  }
}
