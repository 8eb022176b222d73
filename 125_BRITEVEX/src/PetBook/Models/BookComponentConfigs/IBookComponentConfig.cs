using BRITEVEX.PetBook.Registration;
using BRITEVEX.PetBook.API.Dto;
using System.Collections.Generic;
using System.Dynamic;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
    /// <summary>
    /// Interface that should be implemented by particular BookComponent configurations.
    /// </summary>
    /// <remarks>
    /// Current interface (so particular configuration) will have name which <see cref="GetComponentName()"/> returns,
    /// and you'll be able to request preferable implementation of <see cref="IBookComponentBuilder"/> with
    /// given name within generic module.
    /// </remarks>
    public interface IBookComponentConfig : IConfig
    {
        /// <summary>
        /// Returns current implementation name for which will be used for
        /// resolving particular <see cref="IBookComponentBuilder"/> implementation.
        /// </summary>
        /// <returns>Name of current implementation.</returns>
        string GetComponentName();

        /// <summary>
        /// Returns model based on the DTO data received from the server.
        /// To understand which values to fill in the model, the Book component receives
        /// all the data from the server and, on their basis, selects which implementation
        /// of the IBookComponentConfig should be resolved. After that - the method <see cref="FromDto"/> 
        /// of that implementation is called.
        /// </summary>
        /// <param name="initDataDto">DTO data.</param>
        /// <returns>Filled model with data.</returns>
        IBookComponentConfig FromDto(PetBookInitDataDto initDataDto);

        /// <summary>
        /// Fills a model based on the <paramref name="rawData"/> sent to EBus.
        /// </summary>
        /// <param name="rawData">Raw json data.</param>
        /// <returns>Filled model.</returns>
        IBookComponentConfig FromMap(IDictionary<string, object> rawData);
    }
}
