/*
 * Fluent button steps: wait for a click, with or without a millisecond timeout, or set touchable.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
    public interface IButtonAnimationBuilder
    {
        IAnimationBuilder WaitForClick(string objectId);
		
		IAnimationBuilder WaitForClickWithTimeout(string objectId, int timeoutInMs);

        IAnimationBuilder SetTouchable(string objectId, bool isTouchable);
    }
}
