/*
 * Reports whether a feature paytable is available and gives the paytable path.
 */
using ApiCommunication.NETStandard.Settings;
using BRITEVEX.Machines.Slots.FreeSpin.Dto;

namespace BRITEVEX.Machines.Slots.Components.PayTable.PayTableAssistant
{
    public interface IPayTableAssistant
    {
        bool IsFeaturePayTableAvailable();

        string GetPayTablePath();
    }
}
