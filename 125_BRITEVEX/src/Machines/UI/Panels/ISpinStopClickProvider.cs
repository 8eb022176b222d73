namespace BRITEVEX.Machines.UI.Panels
{
    /// <summary>
    /// Contract that performs a spin or stop click, with no arguments.
    /// </summary>
    public interface ISpinStopClickProvider
    {
        void Click();
    }
}
