namespace BRITEVEX.Machines.Slots.Games.Common.Medals
{
    /// <summary>
    /// Событие для отображения/обновления количества медалей
    /// MedalsCustomUpdate - обновление количества медалей, изменение накоплено +x, +y, +z медалей
    /// BonusJustFinished - Событие, после выигрышей фичи и награждения медалями (майнигра завершена)
    /// </summary>
    public enum MedalEventType
    {
        MedalsCustomUpdate,
        BonusJustFinished
    }
}
