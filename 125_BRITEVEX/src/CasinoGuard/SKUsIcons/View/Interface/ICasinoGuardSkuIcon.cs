/*
 * Two contracts for SKU icons: the disposable icon itself, with Try setters for state suffix and
 * rareness and access to its scene node, and a provider of translated texts, some taking a count.
 */
namespace BRITEVEX.CasinoGuard.SKUsIcons.View.Interface
{
    using System;
    using Monosyne.Scene.V3;

    public interface ICasinoGuardSkuIcon : IDisposable
    {
        bool TrySetState(string stateSuffix);
        void SetText(string text);

        string SkuTextTemplate { get; }

        bool TrySetRareness(int rareness);

        AbstractNode Node { get; }
    }

    public interface ICasinoGuardSkuIconTextProvider
    {
        string GetGameManiaTranslation();
        string GetCardsTranslation(int cardsCount);
        string GetLevelBoomTranslation();
        string GetStarDiceTranslation();
        string GetMegaBonanzaTranslation();
        string GetGemsTranslation(int gemCount);
        string GetExtraPickTranslation(int pickCount);
        string GetHintsTranslation(int hintCount);
        string GetShinyTranslation(int cardCount);
    }
}
