// A themed map's popup and rules screen, made from their scenes in the content (the map's asset tag names its content).
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View;

namespace BRITEVEX.ProgressMap.UI
{
    public class MapSelectionResourceProvider<TPopup, TRules> : IMapSelectionResourceProvider
        where TPopup : MapSelectionPopupBase
        where TRules : MapRulesBase
    {
        private readonly UIFactory _uiFactory;

        public MapSelectionResourceProvider(UIFactory uiFactory, string tag)
        {
            _uiFactory = uiFactory;
            Tag = tag;
        }

        public string Tag { get; }

        /// <summary>The scenes are in the local content: nothing to fetch.</summary>
        public void RequestResources()
        {
        }

        public async Task<MapSelectionPopupBase> CreatePopup(CancellationToken token) =>
            await _uiFactory.CreateAndInitializeAsync<TPopup>(token);

        public MapRulesBase CreateRules() => _uiFactory.CreateAndInitialize<TRules>();
    }
}
