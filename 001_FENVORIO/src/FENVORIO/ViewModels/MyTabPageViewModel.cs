using System.Windows.Input;

using Xamarin.Forms;

using Rg.Plugins.Popup.Extensions;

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
        #region Constructor
        public MyTabPageViewModel()
        {
        }

        public MyTabPageViewModel(ContentView contentView)
        {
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
            set
            {
                isHomeSelected = value;
                OnPropertyChanged();
            }
        }
        public bool IsSearchSelected
        {
            set
            {
                isSearchSelected = value;
                OnPropertyChanged();
            }
        }
        public bool IsUserSelected
        {
            set
            {
                isUserSelected = value;
                OnPropertyChanged();
            }
        }
        public ContentView MainContentView
        {
            set
            {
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
        }
        void OnSearchTabTapped(object s)
        {
        }
        void OnUserTabTapped(object s)
        {
        }
        #endregion

    }
}
