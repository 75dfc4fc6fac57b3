/*
 * Base class for the view models: each setter raises PropertyChanged under the caller's member
 * name, so bindings refresh busy, title, header text and enable state. The static IsPopupOpen flag
 * is one value shared by every view model.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Essentials;

using System.Net.Http;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using FENVORIO.Models;
using FENVORIO.Views;

using System.Windows.Input;

namespace FENVORIO.ViewModels
{
    public class BaseViewModel:INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Implementation
        public BaseViewModel()
        {
            
        }

        public ICommand BackCommand
        {
            get;
        }

        private readonly ICommand _backCommand;

        /// <summary>
        /// Static, so every view model reads and writes the same flag.
        /// </summary>
        public static bool IsPopupOpen = false;

        bool isBusy = false;
        public bool IsBusy
        {
            set { isBusy = value; OnPropertyChanged(); }
        }

        string title = string.Empty;
        public string Title
        {
            set { title = value; OnPropertyChanged(); }
        }

        string _headertext = string.Empty;
        public string HeaderText
        {
            set { _headertext = value; OnPropertyChanged(); }
        }

        bool isEnable = false;
        public bool IsEnable
        {
            set { isEnable = value; OnPropertyChanged(); }
        }
        bool isBack = false;
        public bool IsBack
        {
            get { return isBack; }
          
        }
        private async void BackCommandExecute()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the property name, so setters call this with no argument; the
        /// null-conditional invoke covers the case where no binding has subscribed.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion


    }
}
