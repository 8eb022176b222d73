/*
 * Keeps caches per team and per kind that map a coin or attack value to the id of a scene text
 * object, and writes that value's label into the object when the entry is created.
 * PrepareRealIconsCache fills the caches from a spin's items, upgrades and attacks.
 * PrepareFakeIconsCache adds random values when a spin has none of a kind, so fake icons always
 * have cached values to draw from. ResolveIconIdWithFake and GetIconObjectId turn holders and
 * items into ids, creating entries on a miss. ClearCache keeps only the static coin entries still
 * needed and empties the other caches between spins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data;
using XLog;

namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer
{
    public class RubyVsPearlBonusGameIconResolver
    {
        public readonly Dictionary<int, string> RubyAnimCoinsValuesToIconsCacheMap = new Dictionary<int, string>();

        /// <summary>
        /// The static coin maps are replaced with new dictionaries by ClearCache, unlike the
        /// readonly animated and attack maps, which are cleared in place.
        /// </summary>
        public Dictionary<int, string> RubyStaticCoinsValuesToIconsCacheMap = new Dictionary<int, string>();

        public readonly Dictionary<int, string> PearlAnimCoinsValuesToIconsCacheMap = new Dictionary<int, string>();

        public Dictionary<int, string> PearlStaticCoinsValuesToIconsCacheMap = new Dictionary<int, string>();

        public readonly Dictionary<int, string> AnimAttackValuesToIconsCacheMap = new Dictionary<int, string>();

        public Dictionary<int, string> StaticAttackValuesToIconsCacheMap = new Dictionary<int, string>();

        /// <summary>
        /// The loop runs with i from 0 to this value inclusive, so it makes five random picks per
        /// team. Repeated values add nothing because existing cache entries are reused.
        /// </summary>
        private const int MaxMultiplierFakeIconsPerSpin = 4;

        /// <summary>
        /// The loop runs with i from 0 to this value inclusive, giving three random attack picks.
        /// Duplicates collapse into one entry.
        /// </summary>
        private const int MaxAttackFakeIconsPerSpin = 2;

        private readonly Logger _logger = LogManager.Default.GetLogger("RubyVsPearlBonusGameIconResolver");

        private readonly Random _random = new Random();

        /// <summary>
        /// Multipliers get both a static and an animated entry under their team, where "RED"
        /// selects the Ruby maps and any other team selects the Pearl maps. Item attacks are cached
        /// only as static icons. Animated attack icons come only from the attacks list.
        /// </summary>
        public void PrepareRealIconsCache(IAnimationBuilder animationBuilder, ItemDto[] allIconsData, UpgradeInfo[] upgrades, AttackInfo[] attacks)
        {
            foreach (var item in allIconsData)
            {
                if (item.type == "MULTIPLIER")
                {
                    ResolveIconFromCache(animationBuilder, item.team == "RED" ? RubyStaticCoinsValuesToIconsCacheMap : PearlStaticCoinsValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.StaticIconsIdMap, item.type, item.value, item.team);
                    ResolveIconFromCache(animationBuilder, item.team == "RED" ? RubyAnimCoinsValuesToIconsCacheMap : PearlAnimCoinsValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.AnimIconsIdMap, item.type, item.value, item.team);
                }
                else if (item.type == "ATTACK")
                {
                    ResolveIconFromCache(animationBuilder, StaticAttackValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.StaticIconsIdMap, item.type, item.value, string.Empty);
                }
            }
            foreach (var upgrade in upgrades)
            {
                foreach (var target in upgrade.targets)
                {
                    // The team is taken from the item standing at the upgrade's trigger position.
                    // First throws if no item has that position.
                    var team = allIconsData.First((x) => x.position == upgrade.trigger).team;
                    // Caching each upgrade target's multiplier ahead of time means the upgraded
                    // value already has a labelled object when it is shown.
                    ResolveIconFromCache(animationBuilder, team == "RED" ? RubyStaticCoinsValuesToIconsCacheMap : PearlStaticCoinsValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.StaticIconsIdMap, "MULTIPLIER", target.multiplier, team);
                    ResolveIconFromCache(animationBuilder, team == "RED" ? RubyAnimCoinsValuesToIconsCacheMap : PearlAnimCoinsValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.AnimIconsIdMap, "MULTIPLIER", target.multiplier, team);
                }
            }
            foreach (var item in attacks)
            {
                // Attacks with null targets or a trigger of 0 or less are skipped. The cached
                // value is the number of targets, so an attack with 3 targets gets an animated
                // attack icon labelled "3".
                if (item.targets != null && item.trigger > 0)
                {
                    ResolveIconFromCache(animationBuilder, AnimAttackValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.AnimIconsIdMap, "ATTACK", item.targets.Length, string.Empty);
                }
            }
            // Only the two static coin maps are logged.
            WriteDebugInfo();
        }

        public void PrepareFakeIconsCache(IAnimationBuilder animationBuilder, ItemDto[] realIcons, RubyVsPearlSocialBonusFakeReelsProvider fakeReelsProvider)
        {
            // Fake multipliers are cached only when the spin has no real multiplier, and then for
            // both teams.
            if (realIcons.Count((x) => x.type == "MULTIPLIER") == 0)
            {
                for (var i = 0; i <= MaxMultiplierFakeIconsPerSpin; i++)
                {
                    var randomMultiplierIndex = _random.Next(0, RubyVsPearlSocialBonusGameConstants.SocialCoinsMultipliers.Count - 1);
                    ResolveIconFromCache(animationBuilder, RubyStaticCoinsValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.StaticIconsIdMap, "MULTIPLIER", RubyVsPearlSocialBonusGameConstants.SocialCoinsMultipliers[randomMultiplierIndex], "RED");
                    randomMultiplierIndex = _random.Next(0, RubyVsPearlSocialBonusGameConstants.SocialCoinsMultipliers.Count - 1);
                    ResolveIconFromCache(animationBuilder, PearlStaticCoinsValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.StaticIconsIdMap, "MULTIPLIER", RubyVsPearlSocialBonusGameConstants.SocialCoinsMultipliers[randomMultiplierIndex], "BLUE");
                }
            }
            if (realIcons.Count((x) => x.type == "ATTACK") == 0)
            {
                for (var i = 0; i <= MaxAttackFakeIconsPerSpin; i++)
                {
                    // Random.Next(1, 4) yields 1, 2 or 3, which become the fake attack values and
                    // labels.
                    var randomMultiplierIndex = _random.Next(1, 4);
                    ResolveIconFromCache(animationBuilder, StaticAttackValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.StaticIconsIdMap, "ATTACK", randomMultiplierIndex, string.Empty);
                }
            }
        }

        /// <summary>
        /// Holder 0 shows the final item as a static icon, and holder 9 shows the initial item's
        /// team skull. Every other holder shows a fake icon of fakeIconType in the initial item's
        /// team, with a value picked from the existing caches.
        /// </summary>
        public string ResolveIconIdWithFake(IAnimationBuilder animationBuilder, int holderId, ItemDto initialItem, ItemDto finalItem,
            string fakeIconType)
        {
            switch (holderId)
            {
                case 0:
                    return GetIconObjectId(animationBuilder, finalItem.team, finalItem.type, finalItem.value, false);
                case 9:
                    return ResolveEmptyIconByTeam(initialItem.team);
                default:
                    // For types other than MULTIPLIER and ATTACK the value is 0, and
                    // GetIconObjectId then falls through to its EMPTY or direct id-map branch.
                    var newValue = ResolveRandomMultiplierForFakeIcon(fakeIconType, initialItem.team);
                    return GetIconObjectId(animationBuilder, initialItem.team, fakeIconType, newValue, false);
            }
        }

        /// <summary>
        /// EMPTY resolves to the team's empty icon, and MULTIPLIER and ATTACK resolve through the
        /// caches, creating an entry on a miss. Any other type is looked up directly in the chosen
        /// id map; the Dictionary indexer throws KeyNotFoundException if that type is absent.
        /// </summary>
        public string GetIconObjectId(IAnimationBuilder animationBuilder, string team, string type, int value, bool animated)
        {
            switch (type)
            {
                case "EMPTY":
                    return ResolveEmptyIconByTeam(team, animated);
                case "MULTIPLIER":
                    {
                        return animated ? ResolveIconFromCache(animationBuilder, team == "RED" ? RubyAnimCoinsValuesToIconsCacheMap : PearlAnimCoinsValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.AnimIconsIdMap, type, value, team) :
                            ResolveIconFromCache(animationBuilder, team == "RED" ? RubyStaticCoinsValuesToIconsCacheMap : PearlStaticCoinsValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.StaticIconsIdMap, type, value, team);
                    }
                case "ATTACK":
                    return animated ? ResolveIconFromCache(animationBuilder, AnimAttackValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.AnimIconsIdMap, type, value, string.Empty) :
                        ResolveIconFromCache(animationBuilder, StaticAttackValuesToIconsCacheMap, RubyVsPearlSocialBonusGameConstants.StaticIconsIdMap, type, value, string.Empty);
            }
            return animated ? RubyVsPearlSocialBonusGameConstants.AnimIconsIdMap[type] : RubyVsPearlSocialBonusGameConstants.StaticIconsIdMap[type];
        }

        /// <summary>
        /// Kept static coin entries retain their numbered object ids, so coins still on screen keep
        /// their labels. The free-postfix search then skips those ids for new values.
        /// </summary>
        public void ClearCache(ItemDto[] icons, Dictionary<int, string> upgradedOnSpin)
        {
            RubyStaticCoinsValuesToIconsCacheMap = ResolveCoinsIconsToLeave(icons, upgradedOnSpin, "RED");
            PearlStaticCoinsValuesToIconsCacheMap = ResolveCoinsIconsToLeave(icons, upgradedOnSpin, "BLUE");
            StaticAttackValuesToIconsCacheMap.Clear();
            RubyAnimCoinsValuesToIconsCacheMap.Clear();
            PearlAnimCoinsValuesToIconsCacheMap.Clear();
            AnimAttackValuesToIconsCacheMap.Clear();
        }

        public string ResolveEmptyIconByTeam(string team, bool animated = false)
        {
            if (animated)
            {
                return team == "BLUE" ? "capture_blue_anim" : "capture_red_anim";
            }
            return team == "RED" ? "red_skull_static" : "blue_skull_static";
        }

        /// <summary>
        /// Keys and values are logged as separate "/a/b" strings. A Dictionary enumerates Keys and
        /// Values in the same order, so the two lines pair up position by position.
        /// </summary>
        private void WriteDebugInfo()
        {
            var cachedKeys = string.Empty;
            foreach (var key in RubyStaticCoinsValuesToIconsCacheMap.Keys)
            {
                cachedKeys += string.Format("/{0}", key);
            }
            var cachedValues = string.Empty;
            foreach (var value in RubyStaticCoinsValuesToIconsCacheMap.Values)
            {
                cachedValues += string.Format("/{0}", value);
            }
            _logger.Debug("RubyStaticCoinsValuesToIconsCacheMap has " + cachedKeys);
            _logger.Debug("RubyStaticCoinsValuesToIconsCacheMap has " + cachedValues);

            cachedKeys = string.Empty;
            foreach (var key in PearlStaticCoinsValuesToIconsCacheMap.Keys)
            {
                cachedKeys += string.Format("/{0}", key);
            }
            cachedValues = string.Empty;
            foreach (var value in PearlStaticCoinsValuesToIconsCacheMap.Values)
            {
                cachedValues += string.Format("/{0}", value);
            }
            _logger.Debug("PearlStaticCoinsValuesToIconsCacheMap has " + cachedKeys);
            _logger.Debug("PearlStaticCoinsValuesToIconsCacheMap has " + cachedValues);
        }

        /// <summary>
        /// On a miss, the id-map key is the type plus the team, for example "MULTIPLIER" + "RED"
        /// gives "MULTIPLIERRED", while attacks use "ATTACK" alone. The method takes the first free
        /// numbered id under that prefix, stores it, and sets its text to "5x" for multiplier 5 or
        /// to "2" for attack 2. On a hit the text is not touched.
        /// </summary>
        private static string ResolveIconFromCache(IAnimationBuilder animationBuilder, Dictionary<int, string> source,
            Dictionary<string, string> resourceMapping, string currentIconType, int multiplierValue, string iconTeam)
        {
            if (!source.ContainsKey(multiplierValue))
            {
                var wayToTake = currentIconType;
                if (!string.IsNullOrEmpty(iconTeam))
                {
                    wayToTake += iconTeam;
                }
                // For example, if the cache already holds prefix0 and prefix1, the postfix is 2
                // and the new id is prefix2.
                var iconPostfix = ResolveFreeIconPostfix(currentIconType, resourceMapping[wayToTake], source);
                var iconFullId = string.Format("{0}{1}", resourceMapping[wayToTake], iconPostfix);
                source.Add(multiplierValue, iconFullId);
                animationBuilder.Text.ChangeText(iconFullId,
                        currentIconType == "MULTIPLIER" ? string.Format("{0}x", multiplierValue) : multiplierValue.ToString());
                return source[multiplierValue];
            }
            return source[multiplierValue];
        }

        /// <summary>
        /// The method scans postfixes 0 to 25 for coins and 0 to 3 for attacks, and returns the
        /// first whose id is not already a cached value. If all are taken it returns 0, so two
        /// values then share one object and the later label overwrites the earlier.
        /// </summary>
        private static int ResolveFreeIconPostfix(string iconType, string prefix,
            Dictionary<int, string> currentCachedIds)
        {
            var max = iconType == "ATTACK" ? 3 : 25;
            for (var i = 0; i <= max; i++)
            {
                var iconTypeNewId = string.Format("{0}{1}", prefix, i);
                if (!currentCachedIds.ContainsValue(iconTypeNewId))
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// The method returns a random key already present in the team's static coin cache or in
        /// the static attack cache, so fake icons reuse objects that are already labelled. With an
        /// empty cache, Random.Next(0) returns 0 and ElementAt(0) throws. The error is caught and
        /// logged, and the fallback value is returned.
        /// </summary>
        private int ResolveRandomMultiplierForFakeIcon(string fakeIconType, string initialItemTeam)
        {
            // This is the value returned when the random pick throws.
            var resultValue = 2;
            if (fakeIconType != "MULTIPLIER" && fakeIconType != "ATTACK")
            {
                return 0;
            }
            var source = initialItemTeam == "RED" ? RubyStaticCoinsValuesToIconsCacheMap : PearlStaticCoinsValuesToIconsCacheMap;
            try
            {
                resultValue =
                    fakeIconType == "MULTIPLIER" ? source.ElementAt(_random.Next(source.Count)).Key
                        : StaticAttackValuesToIconsCacheMap.ElementAt(_random.Next(StaticAttackValuesToIconsCacheMap.Count)).Key;
            }
            catch (Exception)
            {
                var excMessage = string.Format("Error while trying to resolve {0} fake icon with {1}", fakeIconType,
                    resultValue) +
                    string.Format("\n StaticCoinsValuesToIconsCacheMap for {0} team count {1}", initialItemTeam,
                        source.Count) +
                    string.Format("\n {0} count {1}", "StaticAttackValuesToIconsCacheMap",
                        StaticAttackValuesToIconsCacheMap.Count);
                _logger.Error(excMessage);
            }
            return resultValue;
        }

        /// <summary>
        /// The method rebuilds a team's static coin map from the current one. An entry is kept if
        /// its object id is among the values in upgradedOnSpin, or if any MULTIPLIER icon on the
        /// board has its value, regardless of that icon's team.
        /// </summary>
        private Dictionary<int, string> ResolveCoinsIconsToLeave(ItemDto[] icons, Dictionary<int, string> upgradedOnSpin, string team)
        {
            var result = new Dictionary<int, string>();
            foreach (var entry in team == "RED" ? RubyStaticCoinsValuesToIconsCacheMap : PearlStaticCoinsValuesToIconsCacheMap)
            {
                // The match is by object id (the dictionary value), not by multiplier value.
                if (upgradedOnSpin.Any((x) => x.Value == entry.Value))
                {
                    result.Add(entry.Key, entry.Value);
                }
                // The ContainsKey check stops a second Add, which would throw, when an entry meets
                // both conditions.
                if (icons.Any((x) => x.type == "MULTIPLIER" && x.value == entry.Key) && !result.ContainsKey(entry.Key))
                {
                    result.Add(entry.Key, entry.Value);
                }
            }
            return result;
        }
    }
}
