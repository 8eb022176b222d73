// Stand-in for the framework's command that opens the rewards social (TRS) widget
// (BRITEVEX.Shared.TotalRewardsSocial): the widget is an outside web service; opening it keeps the request (Opened: the
// view context and the promo code given) and the widget is left at once.
using System.Collections.Generic;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Shared.TotalRewardsSocial
{
    public class OpenOneRewardWidgetCommand
    {
        private static readonly List<string> OpenedList = new List<string>();

        /// <summary>The view contexts the widget was opened in, with the code given ("context-id:code").</summary>
        public static IReadOnlyList<string> Opened
        {
            get { lock (OpenedList) return OpenedList.ToArray(); }
        }

        public Task Execute(IControllerBase controller, IViewContext viewContext, string code)
        {
            lock (OpenedList)
                OpenedList.Add($"{viewContext?.Id}:{code}");
            return Task.CompletedTask;
        }
    }
}
