// Stand-in for BRITEVEX.Contracts.Session.LoginMode (the framework's session contract): how the player signed in (the
// framework's list of modes, one instance each: the id it is stored under, its social platform, whether it brings a
// social profile; 101 passes the session's mode on, 030 stores and reads modes by id).
using System;
using System.Linq;
using SF.Common.Env;

namespace BRITEVEX.Contracts.Session
{
    public sealed class LoginMode
    {
        public static readonly LoginMode None = new LoginMode(0, nameof(None), SocialPlatform.None, false);

        /// <summary>The guest sign-in: the device's own account.</summary>
        public static readonly LoginMode Standalone = new LoginMode(1, nameof(Standalone), SocialPlatform.StandaloneRuWebFb, false);

        /// <summary>Signed in with an Odnoklassniki account (071's register call), which brings its social profile.</summary>
        public static readonly LoginMode Odnoklassniki = new LoginMode(6, nameof(Odnoklassniki), SocialPlatform.Od, true);

        /// <summary>Signed in with a Vkontakte account (072's register call), which brings its social profile.</summary>
        public static readonly LoginMode Vkontakte = new LoginMode(7, nameof(Vkontakte), SocialPlatform.Vk, true);

        /// <summary>Signed in with a Facebook account (070's register call), which brings its social profile.</summary>
        public static readonly LoginMode Facebook = new LoginMode(2, nameof(Facebook), SocialPlatform.Fb, true);

        /// <summary>Signed in with a Facebook account on a standalone platform (032's standalone Facebook flow).</summary>
        public static readonly LoginMode FacebookStandalone = new LoginMode(3, nameof(FacebookStandalone), SocialPlatform.Fb, true);

        /// <summary>Signed in with an Apple ID (069's register call); Apple gives no social network profile.</summary>
        public static readonly LoginMode AppleSignIn = new LoginMode(4, nameof(AppleSignIn), SocialPlatform.Ac, false);

        /// <summary>Signed in with a Mail.ru account (068's Mail.ru adapter).</summary>
        public static readonly LoginMode Mailru = new LoginMode(5, nameof(Mailru), SocialPlatform.Mm, true);

        /// <summary>Signed in with the OneConnect account (068's OneConnect adapter).</summary>
        public static readonly LoginMode OneConnect = new LoginMode(8, nameof(OneConnect), SocialPlatform.Oc, false);

        private static readonly LoginMode[] All = { None, Standalone, Odnoklassniki, Vkontakte, Facebook, FacebookStandalone, AppleSignIn, Mailru, OneConnect };

        private readonly string _name;

        private LoginMode(int id, string name, SocialPlatform socialPlatform, bool hasSocialProfile)
        {
            Id = id;
            _name = name;
            SocialPlatform = socialPlatform;
            HasSocialProfile = hasSocialProfile;
        }

        public int Id { get; }

        public SocialPlatform SocialPlatform { get; }

        public bool HasSocialProfile { get; }

        /// <summary>Whether the player can share to the network signed in with: a mode that brings a social profile.</summary>
        public bool SupportsSharing => HasSocialProfile;

        /// <summary>Whether the network's permissions (friends, ...) must be granted apart from signing in: Facebook's.</summary>
        public bool RequiresPermissions => SocialPlatform == SocialPlatform.Fb;

        /// <summary>Whether the player can send gifts to friends (a social network profile gives friends).</summary>
        public bool SupportsFriendGifts => HasSocialProfile;

        public static LoginMode GetById(int id) =>
            All.FirstOrDefault(mode => mode.Id == id) ?? throw new ArgumentOutOfRangeException(nameof(id), id, "No login mode has this id.");

        public override string ToString() => _name;
    }
}
