/*
 * Fills the Ace spin indicator with a plural-aware total, then counts the delta label up from 0
 * while the button's show animation plays.
 */
using Monosyne;
using Monosyne.Ext.Utils;
using BRITEVEX.Localization.API.PluralText;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.View
{
	public class AceSpinIndicationAnimator {

        private readonly Game _game;
        private ProgressAnimator _animator;
		private readonly IPluralTextResolver _textResolver;

		public AceSpinIndicationAnimator(Game game, IPluralTextResolver textResolver)
        {
            _game = game;
			_textResolver = textResolver;
        }

        public async Task Animate(IAceSpinIndicatorView view, int totalCount, int deltaCount, float duration, CancellationToken token)
        {
	        // The {0} in the pattern stands for a plural form suffix such as one or other, so
	        // Resolve selects a variant node's text. string.Format then puts totalCount into that
	        // text.
	        var totalString = string.Format(_textResolver.InitFromArt(view.GetTotalSpinsPluralTexts(), "spinAmountTxt_plural_spin_{0}").Resolve(totalCount), totalCount);
            view.SetTotalSpinsCount(totalString);

            var deltaSpinsTextResolver = _textResolver.InitFromArt(view.GetSpinCounterPluralTexts(), "spinCounterTxt_plural_spin_{0}");
            _animator = new ProgressAnimator(
                _game.FramePulse,
                0,
                value =>
                {
                    // The int cast truncates animated values, so any value from 2.0 to 2.99 shows
                    // 2, and each shown number resolves its own plural form.
                    view.SetDeltaSpinAmount(string.Format(deltaSpinsTextResolver.Resolve((int)value), (int)value));
                });
            // The counter is started but not awaited, so it runs alongside the show animation
            // awaited next. The field keeps only the latest animator.
            _animator.Animate(0, deltaCount, duration);
            await view.ShowAceAnimation(token);
        }
    }
}
