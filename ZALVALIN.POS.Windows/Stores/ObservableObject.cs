/*
 * Base class that raises PropertyChanged for a given property name so WPF bindings refresh.
 */
using System.ComponentModel;

namespace ZALVALIN.POS.Windows.Stores
{
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
