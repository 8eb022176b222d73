/*
 * Defines the rules popup as a cancellable content view with a Unit result, exposing previous and
 * next buttons and an awaitable image URL setter.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Album.Rules.View
{
    public interface ISlotoCardsRulesView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
		/// <summary>
		/// These buttons fit the back and next parameters of IRulesPaginator.InitializePages.
		/// </summary>
		ButtonNode PrevButton { get; }
		ButtonNode NextButton { get; }
        Task<Unit> SetImageUrl(string imageUrl);
    }
}
