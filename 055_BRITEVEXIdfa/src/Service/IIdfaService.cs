/*
 * Describes the IDFA service: whether the feature is enabled, whether the system dialog can be
 * shown, how to show it, and the current status.
 */
using System.Threading.Tasks;
using BRITEVEX.Idfa.Model;

namespace BRITEVEX.Idfa.Service
{
    public interface IIdfaService
    {
        bool IdfaDialogAvailabel { get; }
        
        bool IdfaRequestEnabled { get; }

        Task ShowIdfaRequestDialog();
        
        IdfaStatus Status { get; }
    }
}
