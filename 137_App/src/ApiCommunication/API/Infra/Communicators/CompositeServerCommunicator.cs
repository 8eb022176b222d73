using System;
using ApiCommunication.Network;

namespace ApiCommunication.API.Infra.Communicators
{
    /// <summary>
    /// A service read by two communicators at one address: answers by the first, error answers by the
    /// second (which decides whether error answers are read at all).
    /// </summary>
    public class CompositeServerCommunicator : IServerCommunicator
    {
        public CompositeServerCommunicator(IServerCommunicator answers, IServerCommunicator errorAnswers, string baseUrl)
        {
            Answers = answers;
            ErrorAnswers = errorAnswers;
            BaseUrl = baseUrl;
        }

        public IServerCommunicator Answers { get; }

        public IServerCommunicator ErrorAnswers { get; }

        public bool SupportsErrorResponse => ErrorAnswers.SupportsErrorResponse;

        public string Name => nameof(CompositeServerCommunicator);

        public string BaseUrl { get; }

        public UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
        {
            return Answers.ProcessResponse<T>(responseDataDelegate);
        }

        public UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate)
        {
            return ErrorAnswers.ProcessErrorResponse<T>(responseDataDelegate);
        }

        public override string ToString() => $"{Name}({BaseUrl})";
    }
}
