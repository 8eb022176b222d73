/*
 * Provides a do-nothing IRibbonController for when no ribbon should appear. Every void member
 * ignores its arguments, the two Task methods return an already completed task so awaiting callers
 * continue at once, and Dispose releases nothing.
 */
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.API.Context;
using BRITEVEX.Shared.Collectibles.Ribbons.Controller;
using BRITEVEX.SlotoCards.API.Model.Pack;

namespace BRITEVEX.SlotoCards.Ribbons.Controller
{
    public class EmptyRibbonController: IRibbonController { 
        public static readonly EmptyRibbonController Instance = new EmptyRibbonController();
        public event System.Action<CollectiblesPopupResult> MenuClicked;
        
        /// <summary>
        /// Private so that Instance stays the only object of this type.
        /// </summary>
        private EmptyRibbonController() { }
        
        public void SetVisible(API.Model.AlbumModel model){}
        public void ShowRibbon(ShowRibbonState state){}
        public void SetHistoryCounter(long count){}
        public Task MinimizeRibbon(){ return TaskUtils.CompletedTask; }
        public Task StartCraftTimer(bool isAlbum){ return TaskUtils.CompletedTask; }
        public void Dispose(){ }
    }
}
