/*
 * Presents one search result as a list: the constructor copies the count and wraps the offenders
 * in an observable collection. Selecting an item first reports a view for that offender to the API
 * as a one-element JSON array. It then pushes that offender's profile page onto App.Navigation.
 */
using FENVORIO.Models;
using FENVORIO.Views;
using Xamarin.Forms;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

using Xamarin.Essentials;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENVORIO.Helper;

namespace FENVORIO.ViewModels
{
    public class SearchListViewViewModel : BaseViewModel
    {
        public SearchListViewViewModel(SearchModel searchModel)
        {
            ListCount = searchModel.count;

            // searchModel.offenders must not be null, because the ObservableCollection constructor
            // throws on a null source.
            IteamSource = new ObservableCollection<Offender>(searchModel.offenders);

        }

        #region Property Members

        private string _ListCount;

        private ObservableCollection<Offender> _iteamSource;

        public string ListCount
        {
            get => _ListCount;
            set
            {
                _ListCount = value;
                OnPropertyChanged();
            }
        }
        public ObservableCollection<Offender> IteamSource
        {
            get => _iteamSource;
            set
            {
                _iteamSource = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each read of this property returns a new Command instance.
        /// </summary>
        public ICommand FlowListView_ItemSelected
        {
            get
            {
                return new Command(async (object parameter) =>
                {
                    // A parameter that is not an Offender becomes null and is still wrapped, sent
                    // and passed on.
                    var offender = parameter as Offender;

                    // The view-count call takes a list, so the single offender is wrapped and
                    // serializes as a one-element JSON array.
                    List<Offender> offenderList = new List<Offender>()
                    {
                        offender
                    };

                    var offenderJson = Newtonsoft.Json.JsonConvert.SerializeObject(offenderList);

                    // Awaited first, so the profile page opens only after the view-count request
                    // completes.
                    await ApiRequestHelper.IncreaseViewCountForOffender(offenderJson);


                    await App.Navigation.PushAsync(new ProfileDetailsPage(offender));
                });
            }
        }
        #endregion

    }

}
