/*
 * Implements IWidgetsService without any network call, completing at once with
 * WidgetsInfoModel.Empty.
 */
using System.Threading.Tasks;
using BRITEVEX.Widgets.Model;

namespace BRITEVEX.Widgets.Service
{
    public class WidgetsServiceStub : IWidgetsService
    {
        public Task<WidgetsInfoModel> GetWidgets()
        {
            return Task.FromResult(WidgetsInfoModel.Empty);
        }
    }
}
