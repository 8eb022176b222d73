/*
 * Fallback IDFA service that reports the feature as disabled, the dialog as unavailable and the
 * status as None, and does nothing when asked to show the dialog.
 */
using System.Threading.Tasks;
using BRITEVEX.Idfa.Model;

namespace BRITEVEX.Idfa.Service
{
    public class IdfaServiceStub : IIdfaService
    {
        public bool IdfaDialogAvailabel => false;

        public bool IdfaRequestEnabled => false;

        public IdfaStatus Status => IdfaStatus.None;

        public Task ShowIdfaRequestDialog()
        {
            return Task.CompletedTask;
        }
    }
}
