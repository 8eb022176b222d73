/*
 * Holds a caller-supplied delegate that maps a string to an ISocialBonusConfiguration, exposed
 * through the public Activator field.
 */
using System;
using BRITEVEX.SocialBonus.Common;
using BRITEVEX.SocialBonus.Controller;

namespace BRITEVEX.SocialBonus.Registration
{
    public class SocialBonusGameActivator
    {
        public Func<string, ISocialBonusConfiguration> Activator;

        public SocialBonusGameActivator(Func<string, ISocialBonusConfiguration> activator)
        {
            Activator = activator;
        }
    }
}
