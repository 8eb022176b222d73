/*
 * Carries one immutable flag, WithAnimation, which XHuntArenaPresenter sets to true when it
 * creates the header child presenter.
 */
namespace BRITEVEX.XHunt.Arena.Common
{
	public class XHuntArenaHeaderParameters
	{
		public bool WithAnimation { get; }

		public XHuntArenaHeaderParameters(bool withAnimation)
		{
			WithAnimation = withAnimation;
		}
	}
}
