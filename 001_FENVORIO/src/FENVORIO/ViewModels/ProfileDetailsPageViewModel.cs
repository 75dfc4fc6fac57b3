using System.Collections.ObjectModel;
using System.Windows.Input;

using Xamarin.Essentials;
using Xamarin.Forms;

using Newtonsoft.Json;

using FENVORIO.Helpers;
using FENVORIO.Models;
using FENVORIO.Views;

namespace FENVORIO.ViewModels
{
    public class ProfileDetailsPageViewModel : BaseViewModel
    {
        public Offender Offender;

        private ObservableCollection<Location> _locationIteamSource;
        private ImageSource _gender_Icon;
        private ObservableCollection<Alias> _aliasIteamSource;
        private string _First_Name;
        private string _Middle_Name;
        private string _Last_Name;
        private string age;
        private string gender;
        private ImageSource _profile_Image;
        private bool isAlias;
        private bool isAgeNull;

        public ProfileDetailsPageViewModel(Offender offender)
        {
            Offender = offender;
        }

        #region Property Members

        public ObservableCollection<Location> LocationiteamSource
        {
            set
            {
                _locationIteamSource = value;
                OnPropertyChanged();
            }
        }
        public ImageSource Gender_Icon
        {
            set
            {
                _gender_Icon = value;
                OnPropertyChanged();
            }
        }
        public ObservableCollection<Alias> AliasiteamSource
        {
            set
            {
                _aliasIteamSource = value;
                OnPropertyChanged();
            }
        }
        public string First_Name
        {
            set
            {
                _First_Name = value;
                OnPropertyChanged();
            }
        }
        public string Middle_Name
        {
            set
            {
                _Middle_Name = value;
                OnPropertyChanged();
            }
        }
        public string Last_Name
        {
            set
            {
                _Last_Name = value;
                OnPropertyChanged();
            }
        }
        public string Age
        {
            set
            {
                age = value;
                OnPropertyChanged();
            }
        }
        public string Gender
        {
            set
            {
                gender = value;
                OnPropertyChanged();
            }
        }
        public ImageSource Profile_Image
        {
            set
            {
                _profile_Image = value;
                OnPropertyChanged();
            }
        }
        public bool IsAlias
        {
            set
            {
                isAlias = value;
                OnPropertyChanged();
            }
        }
        public bool IsAgeNull
        {
            set
            {
                isAgeNull = value;
                OnPropertyChanged();
            }
        }

        #endregion

        public ICommand OnMore_Information
        {
            get;
        }

        private async void MoreInformation()
        {
        }
        
    }



}
