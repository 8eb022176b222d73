/*
 * Fetches data from a server endpoint and stores the answer. OnExec substitutes message values
 * into the relative path, builds a WebSocket communicator for the configured URL key, and sends a
 * GET or POST through the request conveyor. Response saves the answer as a JsonObject under the
 * substituted saveAs key and ends the chain. Dispose cancels the token passed to the response
 * continuation, and every run of this exec shares that token.
 */
using System;
using System.Threading;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Core.Http;
using JsonParser.Implementation;
using SF.Common;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class RequestExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _configUrlKey;
        private readonly IServerCommunicatorBuilder _communicatorBuilder;
        private readonly IRequestConveyor _requestConveyor;
        private readonly CancellationTokenSource _cancellationToken;
        private readonly IDataBuilder _builder;
        private readonly string _saveAs;
        private readonly string _relativePath;
        private readonly IGameSession _gameSession;
        private readonly bool _isDebug;
        private bool _isPost;
        private readonly bool _isUserInfo;

        public RequestExec(string condition, string saveAs, string relativePath, string configUrlKey, bool isPost, IDataBuilder builder, ExecInitContext initContext, bool isUserInfo = true, bool isDebug = false) : base(initContext)
        {
            _condition = condition;
            _configUrlKey = configUrlKey;
            _isPost = isPost;
            _saveAs = saveAs;
            _relativePath = relativePath;
            _communicatorBuilder = initContext.CommunicatorBuilder;
            _requestConveyor = initContext.RequestConveyor;
            _builder = builder;
            // One token source per exec, shared by every request it sends.
            _cancellationToken = new CancellationTokenSource();
            _gameSession = initContext.GameSession;
            _isDebug = isDebug;
            _isUserInfo = isUserInfo;
        }

        protected override void OnExec(AnimationContext context)
        {
            base.OnExec(context);

            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            var realPath = ModifyName(_relativePath, context.Message);

            var configConnector = _communicatorBuilder.Build(_configUrlKey, ServerCommunicatorType.WebSocket);

            try
            {
                var httpMethod = _isPost ? HttpMethod.Post : HttpMethod.Get;
                var rpcAddress = new RpcAddress(configConnector, realPath, httpMethod: httpMethod);
                var requestExecutionParams = new RequestExecutionParams(false);

                if (_isUserInfo)
                {
                    // The continuation runs Response for this run's context and is tied to
                    // _cancellationToken, so Dispose can cancel it.
                    _requestConveyor.MakeRequest<object>(rpcAddress, RequestConfig, requestExecutionParams)
                                    .Then(obj => Response(context, obj), _cancellationToken.Token);
                }
                else
                {
                    _requestConveyor.MakeRequest<object>(rpcAddress, RequestConfig, requestExecutionParams)
                                    .Then(obj => Response(context, obj), _cancellationToken.Token);
                }

                // Passed as a callback, so the request fields are built when the conveyor asks for
                // them and read the session's user and session ids at that time. With _isUserInfo
                // false, the request carries only the default fields of a new UniformRequest.
                object RequestConfig()
                {
                    var request = new UniformRequest();
                    if (_isUserInfo)
                    {
                        return request.WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId).Fields;
                    }
                    else
                    {
                        return request.Fields;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception while the request is set up is crash-logged and ends the chain so
                // the sequence does not stall.
                Sender.SendCrashLog("RequestExec", e, null);
                context.Ended(context, this);
            }
        }

        private void Response(AnimationContext context, object data)
        {
            var realSaveAs = ModifyName(_saveAs, context.Message);

            // The raw response object is converted into a JsonObject before saving.
            _builder.Save(realSaveAs, JsonObject.FromObject(data));
            context.Ended(context, this);
        }

        public override void Dispose()
        {
            // Cancels the token handed to every response continuation.
            _cancellationToken.Cancel();
        }

        public override string ToString()
        {
            return $"RequestExec condition:{_condition}, _configUrlKey:{_configUrlKey}, _saveAs:{_saveAs}, _relativePath:{_relativePath}, _isPost:{_isPost}, " +
                $"_isUserInfo:{_isUserInfo}, isDebug:{_isDebug}"; 
        }
    }
}
