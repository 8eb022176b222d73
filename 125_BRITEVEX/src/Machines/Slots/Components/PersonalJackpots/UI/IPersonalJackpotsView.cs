/*
 * View contract for personal jackpots. It sets up resources under a root node, is initialised,
 * updated or given a model from PersonalJackpotItemDto arrays, adds and removes extra panels, and
 * takes a value formatter.
 */
using Monosyne.Scene.V3;
using BRITEVEX.AssetsVariationQualityManager.Models.Data;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.PersonalJackpots.API.Data;
using BRITEVEX.TextValueFormatter.Contracts;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.PersonalJackpots.UI
{
    public interface IPersonalJackpotsView
    {
        void InitializeResource(ContainerNode rootNode, string specialPattern, int startIndex = 0);

        void InitPersonalJackpots(PersonalJackpotItemDto[] model, string jackpotPrefix, string resourcePrefix);

        void UpdatePersonalJackpots(PersonalJackpotItemDto[] model);

        void SetPersonalJackpotsModel(PersonalJackpotItemDto[] model);

        void AddAdditionalPanel(ContainerNode rootNode, Dictionary<string, string> keyPathItems);

        /// <summary>
        /// Removal takes string keys, the same type as the keys of the dictionary passed to
        /// AddAdditionalPanel.
        /// </summary>
        void RemoveAdditionalPanel(string[] resourceKeys);

        void SetFormatter(IValueFormatter formatter);
    }
}
