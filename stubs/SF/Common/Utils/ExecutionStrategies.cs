// Stand-in for the framework's execution strategies (SF.Common.Utils.ExecutionStrategies): a recoverable failure is
// a server call that got no usable answer (ApiCommunication's NoResponseException, InvalidResponseException), or a
// social network's failure (SocialNetworkException: a network that cannot be reached, a browser failure), which the
// social sign-ins hand last to ExecuteOnRecoverableException; an error code the server answered
// (ApiResponseException) and other exceptions are not recoverable.
using System;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.AutofacExtensions;
using SF.Common.SocialNetwork;
using XLog;

namespace SF.Common.Utils
{
    public partial class ExecutionStrategies : IExecutionStrategies
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ExecutionStrategies));

        private readonly SF.Common.View.IUIFactory _uiFactory;

        public ExecutionStrategies()
        {
        }

        /// <summary>With the UI factory that makes the connection lost popup.</summary>
        public ExecutionStrategies(SF.Common.View.IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        /// <summary>A failure the app recovers from: no answer from the server, an answer it cannot read, or a social network's failure.</summary>
        private static bool IsRecoverable(Exception e) => e is NoResponseException || e is InvalidResponseException || e is SocialNetworkException;

        public Func<Task<T>> ReturnOnRecoverableException<T>(Func<Task<T>> func, T defaultValue = default(T))
        {
            return async () =>
            {
                try
                {
                    return await func().ConfigureAwait(false);
                }
                catch (Exception e) when (IsRecoverable(e))
                {
                    Log.Warn($"Recovered from a failed call: {e.Message}");
                    return defaultValue;
                }
            };
        }

        public Func<Task<T>> ReturnOnException<T>(Func<Task<T>> func, T defaultValue = default(T))
        {
            return ReturnOnException<Exception, T>(func, defaultValue);
        }

        public Func<Task<T>> ReturnOnException<TException, T>(Func<Task<T>> func, T defaultValue = default(T)) where TException : Exception
        {
            return async () =>
            {
                try
                {
                    return await func().ConfigureAwait(false);
                }
                catch (TException e)
                {
                    Log.Warn($"Recovered from a failed call ({typeof(TException).Name}): {e.Message}");
                    return defaultValue;
                }
            };
        }

        public Func<Task<T>> ReturnOnException<TException, T>(Func<Task<T>> func, Action<TException> handler, T defaultValue = default(T)) where TException : Exception
        {
            return async () =>
            {
                try
                {
                    return await func().ConfigureAwait(false);
                }
                catch (TException e)
                {
                    handler?.Invoke(e);
                    return defaultValue;
                }
            };
        }
    }

    public class ExecutionStrategiesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ExecutionStrategies>().AsSelf().As<IExecutionStrategies>().SingleInstance();
        }
    }
}
