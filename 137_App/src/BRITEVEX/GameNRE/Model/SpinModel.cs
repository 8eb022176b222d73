// Written from the program's callers: BRITEVEX.GameNRE.Model.SpinModel, the spin modes of a spin response (ISpinModel): the mode
// the response leaves the machine in (free spins left: free or gift spins; else regular), the mode it was played in (the
// previous response's next mode; none for a start-game response), the change between them and the free spins counted.
using BRITEVEX.Machines.Networking.ExtensionModels;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interface;

namespace BRITEVEX.GameNRE.Model
{
    public class SpinModel : ISpinModel
    {
        private readonly SpinResponseEx _response;
        private bool _hasPrevious;
        private SpinsMode _previousNextMode;
        private bool _previousBeganFreeSpins;

        public SpinModel(SpinResponseEx response)
        {
            _response = response;
        }

        /// <summary>The response before this one (a start-game response for the first spin); what this one needs of it is kept.</summary>
        public void Update(SpinResponseEx previousSpinResponseEx)
        {
            _hasPrevious = previousSpinResponseEx != null;
            if (_hasPrevious)
            {
                _previousNextMode = ModeAfter(previousSpinResponseEx);
                _previousBeganFreeSpins = previousSpinResponseEx.FreeSpins?.IsBegin == true;
            }
        }

        public bool IsStartGame => _response is StartGameResponseEx;

        public bool IsFreeSpinsScatterType =>
            ScatterType == "FREE_SPINS" || ScatterType == "FREE_SPINS_WITH_PROGRESSIVE" || ScatterType == "INCREASE_FREE_SPINS_WITHOUT_WIN";

        public int FreeSpinsModeId => _response.FreeSpinModeId;

        public int FreeSpinsMultiplier => _response.FreeSpinsMultiplier;

        public int TotalFreeSpins => _response.TotalFreeSpins;

        public int FreeSpinsLeft => _response.FreeSpins?.Count ?? 0;

        public int GiftFreeSpinsLeft => _response.GiftFreeSpins;

        public string ScatterType => _response.ScatterType;

        public bool IsScatter => _response.IsScatter;

        public SpinsMode NextSpinsMode => ModeAfter(_response);

        public SpinsMode PreviousSpinMode => IsStartGame ? SpinsMode.None : _hasPrevious ? _previousNextMode : SpinsMode.RegularSpin;

        public bool NextSpinWillBeFreeSpin => NextSpinsMode == SpinsMode.FreeSpin;

        public bool NextSpinWillBeGift => NextSpinsMode == SpinsMode.GiftSpin;

        public bool NextSpinWillBeRegular => NextSpinsMode == SpinsMode.RegularSpin;

        public bool NextSpinWillBeRandomFreeSpins => _response.RandomFreeSpins && NextSpinWillBeFreeSpin;

        public bool WasFreeSpin => PreviousSpinMode == SpinsMode.FreeSpin;

        public bool WasRegularSpin => PreviousSpinMode == SpinsMode.RegularSpin;

        public bool WasGiftSpinType => PreviousSpinMode == SpinsMode.GiftSpin;

        public bool NextSpinWillBeFirstFreeSpin => NextSpinWillBeFreeSpin && !WasFreeSpin;

        public bool WasFreeSpinsLastRound => WasFreeSpin && !NextSpinWillBeFreeSpin;

        /// <summary>This spin was the first of free spins that began with the response before it.</summary>
        public bool WasFreeSpinsFirstRound => WasFreeSpin && _previousBeganFreeSpins;

        public int FreeSpinsWon => _response.FreeSpinsWon;

        /// <summary>Free spins won during free spins (a retrigger).</summary>
        public int RetriggerFreeSpinsWon => WasFreeSpin ? _response.FreeSpinsWon : 0;

        public bool WereFreeSpinsAdded => WasFreeSpin && _response.FreeSpinsWon > 0;

        public SpinsTransition SpinsTransition
        {
            get
            {
                var from = PreviousSpinMode;
                var to = NextSpinsMode;
                if (from == SpinsMode.FreeSpin && to == SpinsMode.RegularSpin)
                    return SpinsTransition.FreeSpinsToRegularSpins;
                if (from == SpinsMode.FreeSpin && to == SpinsMode.GiftSpin)
                    return SpinsTransition.FreeSpinsToGiftSpins;
                if (from == SpinsMode.RegularSpin && to == SpinsMode.FreeSpin)
                    return SpinsTransition.RegularSpinsToFreeSpins;
                if (from == SpinsMode.GiftSpin && to == SpinsMode.FreeSpin)
                    return SpinsTransition.GiftSpinsToFreeSpins;
                if (from == SpinsMode.GiftSpin && to == SpinsMode.RegularSpin)
                    return SpinsTransition.GiftSpinsToRegular;
                return SpinsTransition.None;
            }
        }

        private static SpinsMode ModeAfter(SpinResponseEx response)
        {
            var freeSpins = response.FreeSpins;
            if (freeSpins == null || freeSpins.Count <= 0)
                return SpinsMode.RegularSpin;
            return freeSpins.IsGift ? SpinsMode.GiftSpin : SpinsMode.FreeSpin;
        }
    }
}
