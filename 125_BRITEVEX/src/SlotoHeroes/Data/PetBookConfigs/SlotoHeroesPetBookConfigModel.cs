/*
 * Config models for a pet book popup and its components. Each component class is filled from JSON
 * by ParseConfigLikeObj, which converts the token to the class's own type. Serialize writes the
 * class's fields back as a name-to-value dictionary, in most places keyed by nameof.
 * SlotoHeroesPetBookConfigModel collects components in the order they are added.
 * PetBookAndComponentsConfig extends the DTO's own dictionary with an array of every component's
 * dictionary under the key "BookComponents". ParseConfigLikeObj never reads the instance it is
 * called on, so any instance, even an empty one, can act as the parser for its type.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using JsonParser.Contract;
using Newtonsoft.Json;
using BRITEVEX.SlotoHeroes.Contracts;

namespace BRITEVEX.SlotoHeroes.Data.PetBookConfigs
{
    /// <summary>
    /// Holds a format type string and the components in insertion order; nothing here checks for
    /// duplicates or null components.
    /// </summary>
    public class SlotoHeroesPetBookConfigModel
    {
        private readonly List<IPetBookConfigModel> _bookComponents = new List<IPetBookConfigModel>();

        public string FormatType;

        public void AddBookComponent(IPetBookConfigModel bookComponent)
        {
            _bookComponents.Add(bookComponent);
        }

        /// <summary>
        /// Returns the internal list itself, not a copy, so callers that modify it change this
        /// model.
        /// </summary>
        public List<IPetBookConfigModel> GetBookComponents()
        {
            return _bookComponents;
        }
    }

    public class TagsOnPagesWithFlyDuplicatesConfigModel : IPetBookConfigModel
    {
        public string Name;
        public int FlyDuration;

        /// <summary>
        /// Keys come from nameof, so renaming a field also renames its serialized key, and readers
        /// of the dictionary must match.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Name), Name},
                {nameof(FlyDuration), FlyDuration},
            };
        }

        /// <summary>
        /// Ignores this instance's fields and returns whatever jsonToken.ToObject yields for this
        /// type.
        /// </summary>
        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            return jsonToken.ToObject<TagsOnPagesWithFlyDuplicatesConfigModel>();
        }
    }

    public class SimpleTooltipConfigModel : IPetBookConfigModel
    {
        public string Name;
        public string TooltipId;
        public string CloseButtonId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Name), Name},
                {nameof(TooltipId), TooltipId},
                {nameof(CloseButtonId), CloseButtonId},
            };
        }

        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            return jsonToken.ToObject<SimpleTooltipConfigModel>();
        }
    }

    public class SlotoHeroesBoxRewardConfigModel : IPetBookConfigModel
    {
        public string Name;

        /// <summary>
        /// Passed through unchanged; its unit is set by whatever reads the serialized dictionary.
        /// </summary>
        public int DelayBeforeShopOpening;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Name), Name},
                {nameof(DelayBeforeShopOpening), DelayBeforeShopOpening},
            };
        }

        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            return jsonToken.ToObject<SlotoHeroesBoxRewardConfigModel>();
        }
    }

    public class SimpleConfigModel : IPetBookConfigModel
    {
        public string Name;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Name), Name},
            };
        }

        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            return jsonToken.ToObject<SimpleConfigModel>();
        }
    }

    public class PageCompleteCountFromCollectionsConfigModel : IPetBookConfigModel
    {
        public string Name;
        public string PageCompleteCountKey;

        /// <summary>
        /// The count key is written under its field name, so anything reading this dictionary
        /// must look up that key.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Name), Name},
                {nameof(PageCompleteCountKey), PageCompleteCountKey},
            };
        }

        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            return jsonToken.ToObject<PageCompleteCountFromCollectionsConfigModel>();
        }
    }

    public class BonusStarterOnPageCompleteConfigModel : IPetBookConfigModel
    {
        public string Name;
        public string BonusGameType;

        /// <summary>
        /// BonusGameType is keyed by a string literal, not nameof, so renaming the field keeps the
        /// old key.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Name), Name},
                {"BonusGameType", BonusGameType},
            };
        }

        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            return jsonToken.ToObject<BonusStarterOnPageCompleteConfigModel>();
        }
    }

    public class SlotoHeroesRewardStarterOnPageCompleteConfigModel : IPetBookConfigModel
    {
        public string Name;
        public string[] SlotoHeroesRewardPageIds;

        public IDictionary<string, object> Serialize()
        {
            // The array goes into the dictionary as the same reference, so later edits to the
            // array show up in the serialized result.
            return new Dictionary<string, object>
            {
                {nameof(Name), Name},
                {nameof(SlotoHeroesRewardPageIds), SlotoHeroesRewardPageIds},
            };
        }

        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            return jsonToken.ToObject<SlotoHeroesRewardStarterOnPageCompleteConfigModel>();
        }
    }

    public class SecondCurrencyConfigModel : IPetBookConfigModel
    {
        public string Name;
        public int SecondCurrencyKey;
        public string SecondCurrencyFormat;

        public IDictionary<string, object> Serialize()
        {
            // SecondCurrencyKey is written as an int, unlike the string keys and formats in the
            // other components.
            return new Dictionary<string, object>
            {
                { nameof(Name), Name},
                { nameof(SecondCurrencyKey), SecondCurrencyKey},
                { nameof(SecondCurrencyFormat), SecondCurrencyFormat},
            };
        }

        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            return jsonToken.ToObject<SecondCurrencyConfigModel>();
        }
    }

    public class PagesConfigModel : IPetBookConfigModel
    {
        public string Name;
        public int MinPageCount;
        public int MaxPageCount;
        public int ItemsPerPageCount;
        public string PageItemsKeyFormat;

        public string[] ServerPageIds;

        public string FreeSpinCountKeyFormat;
        public string DuplicateCountKeyFormat;
        
        public bool IsNeedToUpdatePagesOnStoreClose;

        /// <summary>
        /// Copies every field unchanged; MinPageCount, MaxPageCount and ItemsPerPageCount are not
        /// checked against each other here.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Name), Name},
                {nameof(MinPageCount), MinPageCount},
                {nameof(MaxPageCount), MaxPageCount},
                {nameof(ItemsPerPageCount), ItemsPerPageCount},
                {nameof(PageItemsKeyFormat), PageItemsKeyFormat},
                {nameof(ServerPageIds), ServerPageIds},
                {nameof(FreeSpinCountKeyFormat), FreeSpinCountKeyFormat},
                {nameof(DuplicateCountKeyFormat), DuplicateCountKeyFormat},
                {nameof(IsNeedToUpdatePagesOnStoreClose), IsNeedToUpdatePagesOnStoreClose},
            };
        }

        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            return jsonToken.ToObject<PagesConfigModel>();
        }
    }

    public class AverageTotalBetFromModuleConfigModel : IPetBookConfigModel
    {
        public string Name;
        public int AverageBetMachineId;
        public string AverageBetKey;
        public int LinesCount;

        public IDictionary<string, object> Serialize()
        {
            // The key order differs from the field order, which does not matter for dictionary
            // lookups.
            return new Dictionary<string, object>
            {
                {nameof(Name), Name},
                {nameof(AverageBetKey), AverageBetKey},
                {nameof(AverageBetMachineId), AverageBetMachineId},
                {nameof(LinesCount), LinesCount},
            };
        }

        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            return jsonToken.ToObject<AverageTotalBetFromModuleConfigModel>();
        }
    }

    public class PetBookPopupFactoryConfigModel : IPetBookConfigModel
    {
        public string Name;

        public string PetBookResourceTag;
        public string PetBookResourcePath;
        public string PetBookInfoResourcePath;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Name), Name},
                {nameof(PetBookResourceTag), PetBookResourceTag},
                {nameof(PetBookResourcePath), PetBookResourcePath},
                {nameof(PetBookInfoResourcePath), PetBookInfoResourcePath},
            };
        }

        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            return jsonToken.ToObject<PetBookPopupFactoryConfigModel>();
        }
    }

    public class PetBookAndComponentsConfig : IFastSerializable
    {
        private readonly PetBookConfigDto _petBookConfigDto;

        /// <summary>
        /// Must be assigned before Serialize; the foreach there throws NullReferenceException on a
        /// null list, while an empty list yields an empty array.
        /// </summary>
        public List<IPetBookConfigModel> BookComponents;

        public PetBookAndComponentsConfig(PetBookConfigDto petBookConfigDto)
        {
            _petBookConfigDto = petBookConfigDto;
        }

        public IDictionary<string, object> Serialize()
        {
            // Components are added to the dictionary the DTO returns, not to a new one.
            var dictionary = _petBookConfigDto.Serialize();

            var components = new List<IDictionary<string, object>>();
            foreach (var bookComponent in BookComponents)
            {
                components.Add(bookComponent.Serialize());
            }

            // Add, unlike the indexer, fails if the DTO's dictionary already holds a
            // "BookComponents" key; the array keeps the list's order.
            dictionary.Add(nameof(BookComponents), components.ToArray());

            return dictionary;
        }
    }
}
