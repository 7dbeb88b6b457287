/*
 * Handles a tap on a station, identified by its syncId string. It clears every station's selection
 * and selects the tapped one only if it is not already activated. If that leaves nothing selected,
 * the earlier selection is restored. The same station objects are put into a new
 * ObservableCollection, which is assigned back to Stations.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.ViewModel;
using System.Collections.ObjectModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class SetupStationSelectCommand : BaseCommand
    {
        private readonly SetupStationViewModel stationSetupViewModel;

        public SetupStationSelectCommand(SetupStationViewModel stationSetupViewModel)
        {
            this.stationSetupViewModel = stationSetupViewModel;
        }

        public override void Execute(object parameter)
        {
            if(parameter is string)
            {
                ObservableCollection<ModuleStation> _stations = new ObservableCollection<ModuleStation>();
                // Captured before the loop clears all flags, or the earlier choice would be lost.
                var prevSelectedId = stationSetupViewModel.Stations.ToList().Where(x=>x.IsSelected).FirstOrDefault()?.syncId;

                foreach (var station in stationSetupViewModel.Stations)
                {
                    station.IsSelected = false;
                    if (station.syncId == (string)parameter && !station.isActivated)
                    {
                        station.IsSelected = true;
                    }
                    _stations.Add(station);
                }
                // Example: A is selected and activated station B is tapped; B stays unselected,
                // nothing is selected, so A is selected again.
                if (!string.IsNullOrWhiteSpace(prevSelectedId))
                {
                    if (_stations.Where(x => x.IsSelected).Count() == 0)
                    {
                        // ToList copies references, so setting IsSelected here changes the same
                        // objects held in _stations.
                        _stations.ToList().ForEach(x =>
                        {
                            if (x.syncId == prevSelectedId)
                            {
                                x.IsSelected = true;
                            }
                        });
                    }
                }
                stationSetupViewModel.Stations = _stations;
            }
        }
    }
}
