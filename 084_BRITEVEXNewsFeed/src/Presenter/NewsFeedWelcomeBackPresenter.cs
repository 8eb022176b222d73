/*
 * Sets the welcome text to the player's first name from the social profile, once, at construction.
 * It falls back to an empty string when the name is missing, when the view has no glyph map, or
 * when the glyph count returned for the name differs from its length.
 */
using System;
using Monosyne.Glyph;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.NewsFeed.Controller;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract;
using BRITEVEX.Presenters.Presenter;
namespace BRITEVEX.NewsFeed.Presenter
{
	public class NewsFeedWelcomeBackPresenter : PresenterBase<INewsFeedWelcomeBackView>
	{
		private readonly ISocialNetworkProfileProvider _socialNetworkProfileProvider;

		public NewsFeedWelcomeBackPresenter(PresenterParameters parameters, ISocialNetworkProfileProvider socialNetworkProfileProvider) : base(parameters)
		{
			this._socialNetworkProfileProvider = socialNetworkProfileProvider;
			this.SetPersonalData();
		}

		private void SetPersonalData()
		{
			String text = this._socialNetworkProfileProvider.FirstName ?? String.Empty;
			AbstractGlyphMap welcomeTextGlyphsMap = base.View.WelcomeTextGlyphsMap;
			String welcomeText = String.Empty;
			if (welcomeTextGlyphsMap != null)
			{
				// Example: a five-letter name with only four glyphs found gives empty text instead
				// of a partly drawn name.
				welcomeText = ((welcomeTextGlyphsMap.GetGlyphs(text, new Glyph[text.Length]) != text.Length) ? String.Empty : text);
			}
			base.View.SetWelcomeText(welcomeText);
		}
	}
}
