using System;
using System.Threading.Tasks;
using BRITEVEX.MAAS.Core.Networking.Dto;
using BRITEVEX.MAAS.Core.Pipe;

namespace BRITEVEX.MAAS.Core.Networking.API
{
    /// <summary>
    /// Сетевое API для игры на MAAS (с сервиса stateless-челленджей).
    /// </summary>
    public interface IMaasGameApi
    {
        /// <summary>
        /// Запуск игры.
        /// </summary>
        /// <param name="gameSubTypeId">Идентификатор подтипа игры.</param>
        /// <param name="request">Тело запроса.</param>
        /// <returns>Информация о пайпе (название и тело ответа).</returns>
        Task<RouterResponseDto> StartGame(int gameSubTypeId, Func<object> request);

        /// <summary>
        /// Получение данных следующего пайпа.
        /// </summary>
        /// <param name="nextPipe">Информация о следующем пайпе.</param>
        /// <param name="request">Тело запроса.</param>
        /// <typeparam name="TResponse">Тип ответа.</typeparam>
        /// <returns>Ответ следующего пайпа.</returns>
        Task<TResponse> NextPipe<TResponse>(NextPipe nextPipe, Func<object> request) where TResponse : class;
    }
}
