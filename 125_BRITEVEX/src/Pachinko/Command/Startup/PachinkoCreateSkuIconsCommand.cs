/*
 * Creates the requested number of SKU icon views with the given tag and keeps them in creation
 * order. On cancellation, the icon just created and all earlier ones are disposed and an empty
 * list is returned, so the caller gets either the full set or none.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Pachinko.View;

namespace BRITEVEX.Pachinko.Command.Startup
{
    public class PachinkoCreateSkuIconsCommand
    {
        private readonly IUIFactory _uiFactory;

        public PachinkoCreateSkuIconsCommand(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }
        
        public async Task<List<PachinkoSkuIconView>> Execute(int iconsCount, int tag, CancellationToken stopToken)
        {
            var icons = new List<PachinkoSkuIconView>(iconsCount);

            for (var i = 0; i < iconsCount; i++)
            {
                var icon = await _uiFactory.CreateAsync<PachinkoSkuIconView, MultiSceneResourceAttribute>(true, tag, stopToken);
                if (stopToken.IsCancellationRequested)
                {
                    icon.DisposeIfNotNull();
                    icons.DisposeAll();
                    return new List<PachinkoSkuIconView>(0);
                }
                
                icons.Add(icon);
            }

            return icons;
        }
    }
}
