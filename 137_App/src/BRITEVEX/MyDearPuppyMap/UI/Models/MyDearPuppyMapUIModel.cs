// The puppy map's state as its model builder makes it and its two popups read it. The builder's first value (the map in
// collection mode) is what the popups read as CloseButtonEnabled: a map only shown, not chosen on, can be closed.
using System.Collections.Generic;

namespace BRITEVEX.MyDearPuppyMap.UI.Models
{
    public class MyDearPuppyMapUIModel
    {
        public MyDearPuppyMapUIModel(
            bool closeButtonEnabled,
            MyDearPuppyMapTicketsModel ticketsModel,
            MyDearPuppyMapPathModel activePath,
            List<MyDearPuppyMapLocationModel> locations,
            MyDearPuppyMapSelectableModel selectableModel,
            MyDearPuppyMapAutoSelectModel autoSelectModel,
            MyDearPuppyMapPathToLocationModel pathToLocationModel,
            double jackpot,
            double averageBet)
        {
            CloseButtonEnabled = closeButtonEnabled;
            TicketsModel = ticketsModel;
            ActivePath = activePath;
            Locations = locations;
            SelectableModel = selectableModel;
            AutoSelectModel = autoSelectModel;
            PathToLocationModel = pathToLocationModel;
            Jackpot = jackpot;
            AverageBet = averageBet;
        }

        public bool CloseButtonEnabled { get; }

        public MyDearPuppyMapTicketsModel TicketsModel { get; }

        public MyDearPuppyMapPathModel ActivePath { get; }

        public List<MyDearPuppyMapLocationModel> Locations { get; }

        public MyDearPuppyMapSelectableModel SelectableModel { get; }

        public MyDearPuppyMapAutoSelectModel AutoSelectModel { get; }

        public MyDearPuppyMapPathToLocationModel PathToLocationModel { get; }

        public double Jackpot { get; }

        public double AverageBet { get; }
    }
}
