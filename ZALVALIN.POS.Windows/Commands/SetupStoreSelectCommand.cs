/*
 * Marks the store whose StoreId equals the string parameter as selected and clears all others. It
 * then assigns a new ObservableCollection of the same store objects back to Stores. An id that
 * matches no store leaves none selected, and a parameter that is not a string is ignored.
 */
using ZALVALIN.POS.Windows.Model;
using ZALVALIN.POS.Windows.ViewModel;
using System.Collections.ObjectModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class SetupStoreSelectCommand : BaseCommand
    {
        private readonly SetupStoreViewModel setupViewModel;

        public SetupStoreSelectCommand(SetupStoreViewModel setupViewModel)
        {
            this.setupViewModel = setupViewModel;
        }

        public override void Execute(object parameter)
        {
            if(parameter is string)
            {
                ObservableCollection<Store> _stores = new();

                foreach (var store in setupViewModel.Stores)
                {
                    store.IsSelected = false;
                    if (store.StoreId == (string)parameter) store.IsSelected = true;
                    _stores.Add(store);
                }
                setupViewModel.Stores = _stores;
            }
            
        }
    }
}
