/*
 * Base for the heroes mini game controllers: it keeps the game info passed at construction and
 * offers a liveness check that derived controllers repeat after each await.
 */
using SF.Common.Controllers.Infra;
using SF.Common.Exceptions;
using SF.Common.View;
using BRITEVEX.Calendar.API.Common;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.ConvertedControllers.Settings.Model;
using BRITEVEX.HeroesMiniGames.Model;
using BRITEVEX.Renvatra.Views.Popups;
using BRITEVEX.Renvatra.Views.Popups.Indications;
using BRITEVEX.TextResources;

namespace BRITEVEX.HeroesMiniGames.Controller {
    public abstract class MiniGameControllerBase : UIControllerWithResultBase<MiniGameResult>
    {
        #region Properties
        
        protected MiniGameInfo GameInfo { get; }
        
        /// <summary>
        /// True only while both this controller and its view context are alive; if either one dies,
        /// further view work stops.
        /// </summary>
        protected bool CanCreateView => IsControllerAlive && ViewContext.IsAlive;

        #endregion

        #region Construction
        
        protected MiniGameControllerBase(UIFactory uiFactory, IOverlayFactory overlayFactory, MiniGameInfo info) : base(uiFactory, overlayFactory)
        {
            GameInfo = info;
        }

        #endregion
    }
}
