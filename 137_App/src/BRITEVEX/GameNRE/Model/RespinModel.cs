// Written from the program's callers: BRITEVEX.GameNRE.Model.RespinModel, the respins of a spin response (IRespinModel): the
// respins left after it, whether it was a respin (the response before it left respins), how many respins have been played in
// the run so far, and the run's total.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interface;

namespace BRITEVEX.GameNRE.Model
{
    public class RespinModel : IRespinModel
    {
        private readonly SpinResponseEx _response;
        private bool _wasRespin;
        private int _passed;
        private int _previousModeId;

        public RespinModel(SpinResponseEx response)
        {
            _response = response;
        }

        /// <summary>The response before this one; what this one needs of it is kept.</summary>
        public void Update(SpinResponseEx previousSpinResponseEx)
        {
            _wasRespin = previousSpinResponseEx != null && previousSpinResponseEx.RespinCount > 0;
            _passed = _wasRespin ? (previousSpinResponseEx.Respin?.RespinPassed ?? 0) + 1 : 0;
            _previousModeId = previousSpinResponseEx?.FreeSpinModeId ?? 0;
        }

        public int RespinLeft => _response.RespinCount;

        public bool WasRespin => _wasRespin;

        public bool NextSpinWillBeRespin => _response.RespinCount > 0;

        public bool NextSpinWillBeFirstRespin => NextSpinWillBeRespin && !WasRespin;

        public bool WasLastRespin => WasRespin && !NextSpinWillBeRespin;

        public bool IsRespinFinished => WasLastRespin;

        public int RespinPassed => _passed;

        public int TotalRespinAmount => RespinPassed + RespinLeft;

        public int PreviousRespinModeId => _previousModeId;
    }
}
