/*
 * Walks the current item's modifier groups one at a time, records chosen choices, and on Add puts
 * the item with them on the order. The menu store's modifier-changed event reloads the groups,
 * resets to the first group and clears the choices. One SelectedChoices collection holds the
 * choices of every group; each group's counts come from testing its own choices against it.
 * AddItem checks every group's Required minimum, trims each group to its chosen choices, attaches
 * them to the order store's current item and closes the dialog.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// Choices of the item's modifier groups, one group at a time; Add puts the item with its chosen modifiers on the order
    /// </summary>
    public class MenuItemModifierViewModel : BaseViewModel
    {
        private readonly IMenuStore menuStateManager;
        private readonly IOrderStore orderStateManager;

        /// <summary>
        /// Setting it raises nothing; ShowHidePrevNxtButtons announces CurrentGroup, so call it
        /// after changing the index.
        /// </summary>
        public int currentModifierGroupIndex { get; set; }
        /// <summary>
        /// Null when there are no groups or the index is outside the list.
        /// </summary>
        public MenuItemModifierGroup CurrentGroup => MenuItemModifiers?.ElementAtOrDefault(currentModifierGroupIndex);
        private List<MenuItemModifierGroup> _MenuItemModifiers;
        public List<MenuItemModifierGroup> MenuItemModifiers { get => _MenuItemModifiers; set { _MenuItemModifiers = value; NotifyPropertyChanged(nameof(MenuItemModifiers)); } }
        /// <summary>
        /// Choices are matched with Contains, so membership relies on the choice objects' equality.
        /// </summary>
        public ObservableCollection<MenuItemModifierGroupChoice> SelectedChoices { get; } = new ObservableCollection<MenuItemModifierGroupChoice>();
        private string _Title;
        public string Title { get => _Title; set { _Title = value; NotifyPropertyChanged(nameof(Title)); } }
        private bool _ShowPrevButton;
        public bool ShowPrevButton { get => _ShowPrevButton; set { _ShowPrevButton = value; NotifyPropertyChanged(nameof(ShowPrevButton)); } }
        private bool _ShowNextButton;
        public bool ShowNextButton { get => _ShowNextButton; set { _ShowNextButton = value; NotifyPropertyChanged(nameof(ShowNextButton)); } }

        public ICommand NextModifierCommand { get; }
        public ICommand MenuItemModifierSelectCommand { get; }
        public ICommand MenuItemModifierClearCommand { get; }
        public ICommand MenuItemModifierAddItemCommand { get; }
        public ICommand DialogCloseCommand { get; }

        public MenuItemModifierViewModel(IWindowStateManager windowStateManager, INavigator navigator, IMenuStore menuStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager)
        {
            this.windowStateManager = windowStateManager;
            this.menuStateManager = menuStateManager;
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            menuStateManager.MenuItemModifierChanged += OnMenuItemModifierChanged;
            NextModifierCommand = new NextModifierCommand(this);
            MenuItemModifierSelectCommand = new MenuItemModifierSelectCommand(this, windowStateManager);
            MenuItemModifierClearCommand = new MenuItemModifierClearCommand(this, windowStateManager);
            MenuItemModifierAddItemCommand = new MenuItemModifierAddItemCommand(this, windowStateManager);
            DialogCloseCommand = new DialogCloseCommand(windowStateManager);
        }

        private void OnMenuItemModifierChanged()
        {
            // A null modifier gives an empty list, so the Count and FindIndex calls elsewhere do
            // not fail on null.
            MenuItemModifiers = menuStateManager.MenuItemModifier?.ListGroup ?? new List<MenuItemModifierGroup>();
            currentModifierGroupIndex = 0;
            SelectedChoices.Clear();
            Title = SetTitle();
            ShowHidePrevNxtButtons();
        }

        /// <summary>
        /// The item name, a dash, then the current group name; with neither present the result is "
        /// - ".
        /// </summary>
        public string SetTitle() => $"{menuStateManager.MenuItemModifier?.Name} - {CurrentGroup?.Name}";

        /// <summary>
        /// How many of this group's choices are selected; a group with no choice list counts 0.
        /// </summary>
        private int SelectedCount(MenuItemModifierGroup group) => group.listChoice?.Count(SelectedChoices.Contains) ?? 0;

        /// <summary>
        /// With no current group it passes. Example: Required 2 with 1 choice selected gives false.
        /// </summary>
        public bool ValidateRequiredChoiceSelected() => CurrentGroup == null || SelectedCount(CurrentGroup) >= CurrentGroup.Required;

        public void SetCurrentModifierGroup(int groupId)
        {
            // FindIndex gives -1 for an unknown id, and Math.Max turns that into the first group.
            currentModifierGroupIndex = Math.Max(0, MenuItemModifiers.FindIndex(x => x.Id == groupId));
            Title = SetTitle();
        }

        public void ShowHidePrevNxtButtons()
        {
            ShowPrevButton = currentModifierGroupIndex > 0;
            // Example with 3 groups: index 0 shows only Next and index 2 shows only Prev; with no
            // groups, Count - 1 is -1 and both stay hidden.
            ShowNextButton = currentModifierGroupIndex < MenuItemModifiers.Count - 1;
            NotifyPropertyChanged(nameof(CurrentGroup));
        }

        public void SelectChoice(int choiceId)
        {
            // Ids not found in the current group are ignored.
            var choice = CurrentGroup?.listChoice?.FirstOrDefault(x => x.Id == choiceId);
            if (choice == null) return;
            if (SelectedChoices.Contains(choice))
            {
                // Tapping a chosen choice again removes it.
                SelectedChoices.Remove(choice);
            }
            else if (CurrentGroup.MaxCan <= 0 || SelectedCount(CurrentGroup) < CurrentGroup.MaxCan)
            {
                // MaxCan of 0 or less means no cap. Example: MaxCan 2 with 2 already chosen
                // ignores a third tap.
                SelectedChoices.Add(choice);
            }
        }

        public void ClearChoices()
        {
            // Removes only the current group's choices; other groups keep theirs.
            CurrentGroup?.listChoice?.ForEach(x => SelectedChoices.Remove(x));
        }

        public void AddItem()
        {
            // The first group short of its Required count; the view jumps to it and nothing is
            // added.
            var missing = MenuItemModifiers.FirstOrDefault(x => SelectedCount(x) < x.Required);
            if (missing != null)
            {
                SetCurrentModifierGroup(missing.Id);
                ShowHidePrevNxtButtons();
                return;
            }
            // These groups are the same objects as the menu store's modifier's groups, so their
            // choice lists are trimmed there too.
            MenuItemModifiers.ForEach(x => x.listChoice = x.listChoice?.Where(SelectedChoices.Contains).ToList());
            // Groups left with no chosen choice are dropped from the item.
            orderStateManager.CurrentItem.listModifier = new ObservableCollection<MenuItemModifierGroup>(MenuItemModifiers.Where(x => x.listChoice?.Count > 0));
            orderStateManager.AddItem();
            // The dialog is closed only after the item has been added.
            windowStateManager.HideDialog("dialogData");
        }

        public override void Dispose()
        {
            // Stops the menu store from calling into this view model after it is discarded.
            menuStateManager.MenuItemModifierChanged -= OnMenuItemModifierChanged;
            base.Dispose();
        }
    }
}
