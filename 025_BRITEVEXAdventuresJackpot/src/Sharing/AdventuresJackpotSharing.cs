/*
 * Supplies share content for an adventures jackpot win. The Facebook share and the generic social
 * share both carry the win amount given to the constructor as their only URL parameter. The
 * sharing event tags the share as belonging to this feature.
 */
using System.Collections.Generic;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;

namespace BRITEVEX.AdventuresJackpot.Sharing
{
	public class AdventuresJackpotSharing : ISharing,
		IFacebookSharingContentProvider,
		ISocialSharingContentProvider
	{
		private readonly string _winAmount;

		public AdventuresJackpotSharing(string winAmount)
		{
			_winAmount = winAmount;
		}

		public FacebookSharing AsFacebookSharing()
		{
			var urlParameters = BuildUrlParameters();
			return new FacebookSharing(
				"hit",
				"adventures_jackpot",
				"games.celebrate",
				"games.victory",
				urlParameters);
		}

		public SocialSharing AsSocialSharing()
		{
			var message = string.Empty;
			var source = string.Empty;
			var urlParameters = BuildUrlParameters();
			return new SocialSharing(message, source, urlParameters);
		}

		/// <summary>
		/// A new dictionary is built on each call, and the amount string is passed through exactly
		/// as received, with no formatting.
		/// </summary>
		private Dictionary<string, string> BuildUrlParameters()
		{
			return new Dictionary<string, string>
			{
				{"amount", _winAmount}
			};
		}

		public SharingEvent SharingEvent => SharingEvent.AdventuresJackpot;
	}
}
