/*
 * Drives a three-tab bar whose selected tab swaps the ContentView held in MainContentView. Each
 * tab command routes to SelectTab with an index. Index 0 builds a new MapView over the shared
 * App.SearchModel, 1 reuses the search view passed to the constructor, and 2 builds a new
 * AboutView. SelectTab also writes the index to HomePageToolBarItems.SwipeTabIndex and sets
 * exactly one of the three selected flags, which bindings can use to highlight the active tab. The
 * one-argument constructor opens on the search tab.
 */
using System.Windows.Input;

using Xamarin.Forms;

using Rg.Plugins.Popup.Extensions;

using FENVORIO.Constants;
using FENVORIO.Views;

namespace FENVORIO.ViewModels
{
    public class MyTabPageViewModel : BaseViewModel
    {
        private ImageSource _homeIcon;
        private ImageSource _Search_Icon;
        private ImageSource _user_Icon;
        private bool isHomeSelected;
        private bool isSearchSelected;
        private bool isUserSelected;
        private ContentView _mainContentView;
        /// <summary>
        /// Kept for the instance's lifetime, so returning to the search tab restores the same view
        /// and whatever it holds.
        /// </summary>
        private readonly ContentView _searchView;
        #region Constructor
        /// <summary>
        /// Creates no commands, so the three tab commands stay null on instances built this way.
        /// </summary>
        public MyTabPageViewModel()
        {
        }

        public MyTabPageViewModel(ContentView contentView)
        {
            _searchView = contentView;
            OnHomeSelected = new Command(OnHomeTabTapped);
            OnSearchSelected = new Command(OnSearchTabTapped);
            OnUserSelected = new Command(OnUserTabTapped);
            // Runs after the commands exist, so the starting state matches a tap on the search
            // tab; the argument is ignored.
            OnSearchTabTapped(null);
        }
        #endregion

        #region Property Declaration
        public ImageSource HomeIcon
        {
            set
            {
                _homeIcon = value;
                OnPropertyChanged();
            }
        }
        public ImageSource Search_Icon
        {
            set
            {
                _Search_Icon = value;
                OnPropertyChanged();
            }
        }
        public ImageSource User_Icon
        {
            set
            {
                _user_Icon = value;
                OnPropertyChanged();
            }
        }
        public bool IsHomeSelected
        {
            get => isHomeSelected;
            set
            {
                isHomeSelected = value;
                OnPropertyChanged();
            }
        }
        public bool IsSearchSelected
        {
            get => isSearchSelected;
            set
            {
                isSearchSelected = value;
                OnPropertyChanged();
            }
        }
        public bool IsUserSelected
        {
            get => isUserSelected;
            set
            {
                isUserSelected = value;
                OnPropertyChanged();
            }
        }
        public ContentView MainContentView
        {
            get => _mainContentView;
            set
            {
                _mainContentView = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Library Events
        public ICommand OnHomeSelected
        {
            get;
        }
        public ICommand OnSearchSelected
        {
            get;
        }
        public ICommand OnUserSelected
        {
            get;
        }


        #endregion

        #region Custom Events
        void OnHomeTabTapped(object s)
        {
            // A fresh MapView on each tap, built from App.SearchModel as it is at that moment, so
            // it shows the latest search result.
            SelectTab(0, new MapView(App.SearchModel));
        }
        void OnSearchTabTapped(object s)
        {
            SelectTab(1, _searchView);
        }
        void OnUserTabTapped(object s)
        {
            SelectTab(2, new AboutView());
        }
        /// <summary>
        /// The flags derive from the index: for 1, IsHomeSelected is false, IsSearchSelected true
        /// and IsUserSelected false; an index outside 0 to 2 would clear all three. Each setter
        /// raises its own change notification.
        /// </summary>
        void SelectTab(int index, ContentView view)
        {
            HomePageToolBarItems.SwipeTabIndex = index;
            MainContentView = view;
            IsHomeSelected = index == 0;
            IsSearchSelected = index == 1;
            IsUserSelected = index == 2;
        }
        #endregion

    }
}
