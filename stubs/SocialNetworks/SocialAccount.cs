// Stand-in for an account on a social network (Mail.ru, Odnoklassniki, Vkontakte stand-ins): the profile the network
// answers with, the account's friends (accounts too), and what the player does in the network's dialogs.
using System.Collections.Generic;

namespace SocialNetworks
{
    public sealed class SocialAccount
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Nick { get; set; }
        /// <summary>"male", "female", or null when the profile does not say.</summary>
        public string Gender { get; set; }
        public string Age { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        /// <summary>The profile picture; the network serves its sizes from it (null: no picture).</summary>
        public string PictureUrl { get; set; }
        public bool Online { get; set; }
        /// <summary>Whether this account uses the app.</summary>
        public bool UsesApp { get; set; }
        public IList<SocialAccount> Friends { get; set; } = new List<SocialAccount>();
        /// <summary>Scopes the player declines when the sign-in page asks for them (the network's own scope names).</summary>
        public ISet<string> Declines { get; set; } = new HashSet<string>();
        /// <summary>The friends the player picks in the network's invite dialog before closing it.</summary>
        public IList<string> Invites { get; set; } = new List<string>();

        public string FullName => FirstName + " " + LastName;
    }
}
