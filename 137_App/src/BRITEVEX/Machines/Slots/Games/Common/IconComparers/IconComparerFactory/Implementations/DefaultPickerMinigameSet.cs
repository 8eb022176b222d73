// The program's own class, written from its callers (the machines' AddMinigameSet lines): one picker minigame, its view, data
// builder and action source under the minigame id; initializing it initializes the data builder and the action source.
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    /// <summary>
    /// Holds one picker minigame's parts under its id; it builds no view, data or animation itself,
    /// it only hands these parts out.
    /// </summary>
    public class DefaultPickerMinigameSet : IPickerMinigameSet
    {
        /// <summary>
        /// The short form sets no prize source (DeltaCalculatorWinSource stays null) and
        /// ShouldReanalyzeFeatures false.
        /// </summary>
        public DefaultPickerMinigameSet(int typeMini, IPickerMinigameViewHolder viewHolder, IPickerMinigameDataBuilder dataBuilder,
            IPickerMinigameActionSource actionSourceFactory)
            : this(typeMini, viewHolder, dataBuilder, actionSourceFactory, null, false)
        {
        }

        /// <summary>
        /// typeMini becomes MinigameId, and actionSourceFactory is stored as the ActionSource
        /// itself rather than used to make one.
        /// </summary>
        public DefaultPickerMinigameSet(int typeMini, IPickerMinigameViewHolder viewHolder, IPickerMinigameDataBuilder dataBuilder,
            IPickerMinigameActionSource actionSourceFactory,
            Func<int, SpinResponseEx, Func<SpinMiniGameWinResponse, double>> scatterFeaturePrize, bool shouldReanalyzeFeatures)
        {
            MinigameId = typeMini;
            ViewHolder = viewHolder;
            DataBuilder = dataBuilder;
            ActionSource = actionSourceFactory;
            DeltaCalculatorWinSource = scatterFeaturePrize;
            ShouldReanalyzeFeatures = shouldReanalyzeFeatures;
        }

        public int MinigameId { get; }
        public IPickerMinigameViewHolder ViewHolder { get; }
        public IPickerMinigameDataBuilder DataBuilder { get; }
        public IPickerMinigameActionSource ActionSource { get; }
        /// <summary>
        /// Kept as given: from an int and the spin response it gives a function that maps a click
        /// response to a double. It is null when the short constructor is used.
        /// </summary>
        public Func<int, SpinResponseEx, Func<SpinMiniGameWinResponse, double>> DeltaCalculatorWinSource { get; }
        public bool ShouldReanalyzeFeatures { get; }

        /// <summary>
        /// The one context is passed to both the data builder and the action source, so its type
        /// must convert to both of their context interfaces. The view holder is not initialized
        /// here.
        /// </summary>
        public void Initialize(IPickerMinigameInitializeContext context)
        {
            DataBuilder.Initialize(context);
            ActionSource.Initialize(context);
        }
    }
}
