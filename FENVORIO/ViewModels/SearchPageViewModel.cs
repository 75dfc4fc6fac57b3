/*
 * Backs the search page: it loads the state list for a picker and runs name or location searches
 * through ApiRequestHelper. Both searches deserialize the reply into a SearchModel and store it in
 * App.SearchModel. They then open a SearchListView with it or show a no-results alert. A null
 * reply marks App.SearchModel.status "202" and shows a network alert instead. Name search sends
 * first name, last name and the selected state's text. Location search sends postal code, city and
 * state plus the Mile radius and the Google coordinates, which the page sets in public fields.
 * MileSelected turns Mile into the Distance label.
 */
using Xamarin.Forms;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using FENVORIO.Helper;
using FENVORIO.Models;
using FENVORIO.Views;
using System.Windows.Input;

namespace FENVORIO.ViewModels
{
    public class SearchPageViewModel : BaseViewModel
    {
        
        private SearchModel _searchResponse;
        /// <summary>
        /// Radius text sent with location searches and formatted by MileSelected; starts empty.
        /// </summary>
        public string Mile = "";
        /// <summary>
        /// Set from outside and passed as-is to SearchByLocation, so it is null if never assigned;
        /// the latitude field below works the same way.
        /// </summary>
        public string GoogleLongitude;
        public string GoogleLatitude;

        private GooglePlaceApi _googleResponse;
        public SearchModel SearchResponse { set => _searchResponse = value; }
        public GooglePlaceApi GoogleResponse { set => _googleResponse = value; }
        public SearchPageViewModel()
        {
        }

        #region Property Members
        private ObservableCollection<USState> _us_State;
        private string _distance;
        private USState _state_Name;
        private string _first_Name;
        private string _last_Name;
        private string area;
        private string _city_Town;
        private string _postalCode;

        public ObservableCollection<USState> US_State
        {
            get => _us_State;
            set
            {
                _us_State = value;

                OnPropertyChanged();
            }
        }
        public string Distance
        {
            get => _distance;
            set
            {
                _distance = value;
                OnPropertyChanged();
            }
        }
        public USState State_Name
        {
            get => _state_Name;
            set
            {
                _state_Name = value;
                OnPropertyChanged();
            }
        }
        public string First_Name
        {
            get => _first_Name;
            set
            {
                _first_Name = value;
                OnPropertyChanged();
            }
        }
        public string Last_Name
        {
            get => _last_Name;
            set
            {
                _last_Name = value;
                OnPropertyChanged();
            }
        }
        public string Area
        {
            set
            {
                area = value;
                OnPropertyChanged();
            }
        }
        public string City_Town
        {
            get => _city_Town;
            set
            {
                _city_Town = value;
                OnPropertyChanged();
            }
        }
        public string PostalCode
        {
            get => _postalCode;
            set
            {
                _postalCode = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Get US State List Method
        /// <summary>
        /// Starts the load without awaiting it; the returned collection is discarded here because
        /// GetStates assigns US_State itself.
        /// </summary>
        public async void UsStateList()
        {
            await GetStates();
        }

        /// <summary>The registry's states, which also become US_State; none, after the network alert, when it does not answer.</summary>
        public async Task<ObservableCollection<USState>> GetStates()
        {
            // Returned even when the request fails, so callers get an empty collection, not null.
            ObservableCollection<USState> us_State = new ObservableCollection<USState>();
            IsBusy = true;

            var _response = await ApiRequestHelper.GetListIteamSource();
            if (_response != null)
            {
                JObject jObject = JObject.Parse(_response);
                // Expects an object with a "State" array of strings, for example
                // {"State":["A","B"]} yields two USState items in that order; a missing "State"
                // key makes Select throw on the null token.
                List<string> get_states = jObject["State"].Select(p => p.Value<string>()).ToList();

                foreach (var item in get_states)
                {
                    us_State.Add(new USState(item));

                }
                // Assigned only on success, so a failed load leaves any earlier list bound.
                US_State = us_State;
            }
            else
            {
                App.SearchModel.status = "202";
                await App.Current.MainPage.DisplayAlert("Alert!.", "Please! Check Your Network Connection.", "Ok");
            }
            return us_State;
        }

        #endregion

        #region Search Bar Infomation Color Set
        public ICommand Search_ByName_Command
        {
            get
            {
                return new Command(async () =>
                {
                    // Not awaited, so the command finishes as soon as the search starts.
                    SearchByNameApi();
                });
            }
        }

        public async void SearchByNameApi()
        {
            // Reads the backing fields directly; with no state selected the state argument is
            // null.
            var search_by = await ApiRequestHelper.SearchByName(_first_Name, _last_Name, _state_Name?.Text);
            if (search_by != null)
            {
                // This call returns an HTTP response whose body is read here, whereas the location
                // search receives the body text directly.
                string realResponse = await search_by.Content.ReadAsStringAsync();

                SearchModel searchModel = JsonConvert.DeserializeObject<SearchModel>(realResponse);

                // Stored before the status check, so the map tab sees this result even when it
                // reports failure or zero results.
                App.SearchModel = searchModel;

                if (searchModel.status == "200")
                {
                    // The count is compared through its string form: a count of 0 shows "There are
                    // 0 results..." and any other count opens the list.
                    if (searchModel.count.ToString() == "0")
                    {
                        await App.Current.MainPage.DisplayAlert("", "There are " + searchModel.count.ToString() + " results for this search. Please check your name spelling or try alternative search terms.", "OK");
                    }
                    else
                    {
                        await App.Navigation.PushAsync(new SearchListView(searchModel));
                    }
                }
                else
                {
                    // Any status other than "200" shows the same no-results wording with whatever
                    // count the response carried.
                    await App.Current.MainPage.DisplayAlert("", "There are " + searchModel.count.ToString() + " results for this search. Please check your name spelling or try alternative search terms.", "OK");

                }

            }
            else
            {
                App.SearchModel.status = "202";
                await App.Current.MainPage.DisplayAlert("Alert!.", "Please! Check Your Network Connection.", "Ok");

            }
        }
        public ICommand Search_ByLocation_Command
        {
            get
            {
                return new Command(async () =>
                {
                    SearchByLocationApi();
                });
            }
        }
        public async void SearchByLocationApi()
        {
            // Mile and the Google coordinates come from the public fields, not from bound
            // properties.
            var search_by = await ApiRequestHelper.SearchByLocation(_postalCode, _city_Town, _state_Name?.Text, Mile, GoogleLongitude, GoogleLatitude);
                 
            if (search_by != null)
            {
                SearchModel searchModel = JsonConvert.DeserializeObject<SearchModel>(search_by);

                App.SearchModel = searchModel;

                if (searchModel.status == "200")
                {
                    if(searchModel.count.ToString() == "0")
                    {
                        await App.Current.MainPage.DisplayAlert("", "There are " + searchModel.count.ToString() + " results for this search. Please check your name spelling or try alternative search terms.", "OK");
                    }
                    else
                    {
                        await App.Navigation.PushAsync(new SearchListView(searchModel));
                    }
                }
                else
                {
                    await App.Current.MainPage.DisplayAlert("", "There are " + searchModel.count.ToString() + " results for this search. Please check your name spelling or try alternative search terms.", "OK");

                }
            }
            else
            {
                App.SearchModel.status = "202";
                await App.Current.MainPage.DisplayAlert("Alert!.", "Please! Check Your Network Connection.", "Ok");

            }
        }

        /// <summary>
        /// Builds the label from Mile plus " Miles": "0.1" gives "0.1 Miles", "5" gives "5 Miles",
        /// and an empty Mile gives " Miles" with a leading space.
        /// </summary>
        public void MileSelected()
        {
            if (Mile == "0.1")
            {
                Distance = "0.1 Miles";

            }
            else
            {
                Distance = Mile + " Miles";
            }
        }
        #endregion



    }
}
