/*
 * Chips service controller. It prepares keys, requests an update that resolves to a bool with
 * applyLater defaulting to false, and hears back through raw data or error events.
 */
using BRITEVEX.Chips.Api.Model;
using SF.Common.Controllers.Infra;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.PetBook.Controllers
{
    public interface IPetBookChipsService : IControllerBase, IDisposable
    {
        void PrepareChipsKeys(string[] keys);

        Task<bool> UpdateDataFromChips(bool applyLater = false);

        event Action<ChipsRawDataDto, bool> OnGetChipsRawData;
        event Action ErrorOnUpdateChipsData;
    }
}
