/*
 * Holds one offender's details for a profile page. It copies the name parts, age and gender into
 * bindable properties and wraps the aliases and locations in observable collections for list
 * bindings. Each setter raises PropertyChanged under its own name, so the page refreshes when a
 * value is replaced. The full offender is also kept in the public Offender field for code that
 * needs more than the copied values.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

using Xamarin.Forms;

using Newtonsoft.Json;

using FENVORIO.Models;
using FENVORIO.Views;

namespace FENVORIO.ViewModels
{
    public class ProfileDetailsPageViewModel : BaseViewModel
    {
        /// <summary>
        /// A public field rather than a property, so replacing it raises no change notification.
        /// </summary>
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

        /// <summary>
        /// The offender itself must not be null, since its members are read directly; a null Name
        /// leaves all three name properties null through the null-conditional reads.
        /// </summary>
        public ProfileDetailsPageViewModel(Offender offender)
        {
            Offender = offender;
            First_Name = offender.Name?.GivenName;
            Middle_Name = offender.Name?.MiddleName;
            Last_Name = offender.Name?.SurName;
            // Age and Gender are copied as given, null included.
            Age = offender.Age;
            Gender = offender.Gender;
            // A null alias array becomes an empty collection, so a bound list gets zero rows
            // instead of null; the locations line below follows the same rule.
            AliasiteamSource = new ObservableCollection<Alias>(offender.Aliases ?? new Alias[0]);
            LocationiteamSource = new ObservableCollection<Location>(offender.Locations ?? new Location[0]);
        }

        #region Property Members

        /// <summary>
        /// Replacing the collection raises a change here; items added to the existing collection
        /// rely on ObservableCollection's own notifications.
        /// </summary>
        public ObservableCollection<Location> LocationiteamSource
        {
            get => _locationIteamSource;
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
            get => _aliasIteamSource;
            set
            {
                _aliasIteamSource = value;
                OnPropertyChanged();
            }
        }
        public string First_Name
        {
            get => _First_Name;
            set
            {
                _First_Name = value;
                OnPropertyChanged();
            }
        }
        public string Middle_Name
        {
            get => _Middle_Name;
            set
            {
                _Middle_Name = value;
                OnPropertyChanged();
            }
        }
        public string Last_Name
        {
            get => _Last_Name;
            set
            {
                _Last_Name = value;
                OnPropertyChanged();
            }
        }
        public string Age
        {
            get => age;
            set
            {
                age = value;
                OnPropertyChanged();
            }
        }
        public string Gender
        {
            get => gender;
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
