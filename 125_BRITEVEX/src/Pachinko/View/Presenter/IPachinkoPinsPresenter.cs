/*
 * Registers pin views together with their DTOs, takes a data storage, applies model values and
 * highlights pins by int id.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Model.Config;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View.Pins;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public interface IPachinkoPinsPresenter
    {
        void SetDataStorage(PachinkoDataStorage dataStorage);
        Task SetValues(PachinkoGameModel model, CancellationToken token);
        /// <summary>
        /// Unlike SetValues, this takes a token but returns void, so callers cannot await its
        /// completion.
        /// </summary>
        void SetDeluxeValues(PachinkoGameModel model, CancellationToken token);
        void AddPin(IPinView pin, PachinkoPinDto pinDto);
        void HighlightGreen(int pinId);
        void HighlightRed(int pinId);
    }
}
