/*
 * Plain data holders filled by the bonus preloader strategies. The base result carries the bonus
 * id, the start response, extra parameters and a resource manager, and the extra parameters bundle
 * what is handed to the mini-game.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;

namespace BRITEVEX.Machines.Controllers.PreloaderResults
{
    public class BonusPreloaderResultBase
    {
        public int BonusId;
        public CommonResponse StartResponse;
        public AdditionalBonusGameParams AdditionalParams;
        public MinigameResourceManager XmlMinigameResourceManager;
    }
    
    public class AdditionalBonusGameParams
    {
        public int BonusId;
        public SpinResponseEx SpinResponse;
        public BonusPreloaderContext BonusPreloaderContext;
    }
}
