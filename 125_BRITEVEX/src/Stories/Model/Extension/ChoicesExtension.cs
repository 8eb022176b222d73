/*
 * Lookups over choice arrays that return the first matching choice, or null when none matches.
 */
using System.Linq;
using BRITEVEX.Stories.Model.Service;

namespace BRITEVEX.Stories.Model.Extension
{
    public static class ChoicesExtension
    {
        public static StoryChoiceModel GetPurchasable(this StoryChoiceModel[] models) =>
            models.FirstOrDefault(c => c.IsPurchasable);
        
        public static StoryChoiceModel TryGetById(this StoryChoiceModel[] choiceModels, string choiceId) =>
            choiceModels.FirstOrDefault(c => c.Id == choiceId);
    }
}
