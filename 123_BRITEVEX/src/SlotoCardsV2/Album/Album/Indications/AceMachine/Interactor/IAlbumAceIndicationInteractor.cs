/*
 * Reports whether the ace machine is enabled and fetches the spin balance asynchronously.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Interactor
{
	public interface IAlbumAceIndicationInteractor
	{
        bool AceMachineEnabled { get; }
        Task<int> GetSpinBalance();
    }
}
