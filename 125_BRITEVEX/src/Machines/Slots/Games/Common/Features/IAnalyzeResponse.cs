/*
 * Examines a spin response together with the previous one.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
    public interface IAnalyzeResponse
    {
        void AnalyzeResponse(SpinResponseEx current, SpinResponseEx previous);
    }
}
