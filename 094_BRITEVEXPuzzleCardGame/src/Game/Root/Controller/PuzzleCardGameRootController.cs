/*
 * Controller whose constructor and all four lifecycle overrides are empty, so initializing,
 * starting, stopping or disposing it does nothing beyond what ControllerBase itself does.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Root.Controller
{
    using SF.Common.Controllers.Infra;

    public class PuzzleCardGameRootController : ControllerBase
    {
        public PuzzleCardGameRootController()
        {

        }

        #region Overrides of ControllerBase

        protected override void OnInitialize()
        {
            
        }

        protected override void OnStart()
        {            
           
        }

        protected override void OnStop()
        {
         
        }

        protected override void OnDispose()
        {
          
        }

        #endregion
    }
}
