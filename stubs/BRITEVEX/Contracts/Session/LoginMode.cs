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

        private static readonly LoginMode[] All = { None, Standalone };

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

        public static LoginMode GetById(int id) =>
            All.FirstOrDefault(mode => mode.Id == id) ?? throw new ArgumentOutOfRangeException(nameof(id), id, "No login mode has this id.");

        public override string ToString() => _name;
    }
}
