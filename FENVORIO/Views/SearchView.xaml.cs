/*
 * A search form that looks people up either by name fields or by a geocoded location plus a mile
 * radius. Pressing the button or picking a mile count gives the button a busy look and calls
 * StartSearch, which takes the name path, takes the location path or just resets the button. Each
 * path stores its reply in searchResponse for HandOnSearchResponse. That method opens the results
 * list or shows an alert. The location path reads googleResult, which typing in the location field
 * fills.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;
using FENVORIO.Controls;
using FENVORIO.Models;
using FENVORIO.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace FENVORIO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchView : ContentView
    {

        /// <summary>
        /// Holds the geocoder for the last location text. A text change replaces it, and it is set
        /// to null when the text has two characters or fewer.
        /// </summary>
        GooglePlaceApi googleResult;
        SearchModel searchResponse;
        ObservableCollection<USState> usStateName;


        public SearchModel SearchResponse { set => searchResponse = value; }
        public GooglePlaceApi GoogleResponse { set => googleResult = value; }


        public ObservableCollection<USState> UsStateName { set => usStateName = value; }

        public SearchView()
        {
            InitializeComponent();

            searchButton.Style = Application.Current.Resources["ButtonBase_Style"] as Style;
            // This call is not awaited, so the state picker fills in after the constructor has
            // returned.
            UsStateList();
        }


        public async void UsStateList()
        {
            // The setter writes usStateName, so the next line reads the new list.
            UsStateName = await stateList.GetStates();

            stateName.ItemsSource = usStateName.Select(k => k.State).ToList();

        }

        public async void StartSearch()
        {

            // Any text in first name, last name, state or city takes the name path, even when a
            // location is also given. The location path needs both location text and a mile
            // choice. For example, a state picked with no names goes to SearchByNameApi, which
            // then ends the search without a request.
            if (!string.IsNullOrWhiteSpace(FirstName.Text) || !string.IsNullOrWhiteSpace(LastName.Text) || !string.IsNullOrWhiteSpace(stateName.SelectedItem as string) || !string.IsNullOrEmpty(city.Text))
            {
                SearchByNameApi();
            }
            else if (!string.IsNullOrWhiteSpace(location.Text) && !string.IsNullOrWhiteSpace(milesCount.SelectedItem as string))
            {
                SearchByLocationApi();
            }
            else
            {
                SearchEnded();
            }
        }

        #region TextChanged

        public async void FirstNameTextChanged(object sender, EventArgs e)
        {
            // The sibling views are looked up by name on the field's grandparent, so this handler
            // depends on that layout and on those control types.
            TransparentEntry entry = (TransparentEntry)sender;
            ExtendedEntry entryLine = (ExtendedEntry)entry.Parent.Parent.FindByName("entryLine");
            Label label = (Label)entry.Parent.Parent.FindByName("label");
            Image image = (Image)entry.Parent.Parent.FindByName("image3");
            // Non-blank text gives the line, label and icon their filled look; blank text brings
            // back the inactive look.
            entryLine.LineColor = !string.IsNullOrWhiteSpace((sender as Entry).Text) ? Color.FromHex("#a9171e") : Color.FromHex("#EBEBEB");
            label.TextColor = !string.IsNullOrWhiteSpace((sender as Entry).Text) ? Color.FromHex("#929292") : Color.FromHex("#b4b4b6");
            image.Source = !string.IsNullOrWhiteSpace((sender as Entry).Text) ? "settings_fill_cancel" : "settings_cancel_inactive";
        }

        public async void LocationTextChanged(object sender, EventArgs e)
        {
            try
            {
                googleResult = new GooglePlaceApi();

                await googleResult.GeCoder((sender as Entry).Text);

                bool isInternetAvailable = await NetworkStatus.CheckNetworkStatus();
                if (isInternetAvailable)
                {
                    // Suggestions are fetched only from three characters up. For example, typing
                    // "Bo" clears the list and googleResult, so a location search right afterwards
                    // ends without a request.
                    if ((sender as Entry).Text.Length > 2)
                    {
                        locationSuggestionList.IsVisible = !string.IsNullOrWhiteSpace((sender as Entry).Text);
                        string baseUrl = FENVORIO.Helper.Constant.AutocompleteUrl + "?text=" + Uri.EscapeDataString((sender as Entry).Text) + "&apiKey=YOUR_GEOAPIFY_API_KEY";

                        string urlContent = await RestClient.Instance.GetStream(baseUrl);

                        locationSuggestionList.ItemsSource = googleResult.SetResultList(urlContent);

                        locationSuggestionList.HeightRequest = googleResult.HeightSet();

                    }
                    else
                    {
                        locationSuggestionList.ItemsSource = null;
                        googleResult = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, in the geocoding, the request or the parsing, is serialized and
                // logged instead of thrown.
                ConsoleLog console = new ConsoleLog();
                await console.ManageErrorLog(JsonConvert.SerializeObject(ex));
            }
        }

        #endregion

        #region button events

        void SearchButton_Clicked(object sender, EventArgs e)
        {
            // Sets the busy look before searching; SearchEnded turns these visible changes back.
            switchButtonImage.IsVisible = false;
            searchLabel.IsVisible = true;
            searchLabel.Text = "Searching";
            loader.IsVisible = true;
            searchButton.Style = Application.Current.Resources["ButtonBaseSelected_Style"] as Style;

            StartSearch();
        }
        #endregion

        #region Google Api for Location Search

        public async void SearchByNameApi()
        {
            HttpProgressClient httpProgressClient = new HttpProgressClient();

            string baseUrl = FENVORIO.Helper.Constant.MainUrl + "search";

            // When a state is picked, the state and city go out with the names and the city field
            // is enabled. With no state, state is sent without a value and the city field is
            // disabled.
            if (!string.IsNullOrEmpty(stateName.SelectedItem as string) && (!string.IsNullOrWhiteSpace(FirstName.Text) || !string.IsNullOrWhiteSpace(LastName.Text)))
            {
                city.IsEnabled = true;

                baseUrl = baseUrl + $"?firstName={FirstName.Text}&lastName={LastName.Text}&state={stateName.SelectedItem as string}&city={city.Text}";

            }

            else if (string.IsNullOrEmpty(stateName.SelectedItem as string) && (!string.IsNullOrWhiteSpace(FirstName.Text) || !string.IsNullOrWhiteSpace(LastName.Text)))
            {
                city.IsEnabled = false;

                baseUrl = baseUrl + $"?firstName={FirstName.Text}&lastName={LastName.Text}&state={null}&city={city.Text}";

            }
            else
            {
                // Reached when neither name is filled in, for example when only a state or only a
                // city was given.
                SearchEnded();
                return;
            }

            var result = await httpProgressClient.GetStringAsync(baseUrl);

            // A null reply leaves searchResponse null, which HandOnSearchResponse reports as a
            // network problem.
            searchResponse = result != null ? JsonConvert.DeserializeObject<SearchModel>(result) : null;
            HandOnSearchResponse();

        }

        public async void SearchByLocationApi()
        {

            // MapResult builds the request from the last geocoded text. If googleResult is null or
            // it returns null, the search ends without a request.
            var location = googleResult?.MapResult();
            if (location != null)
            {

                location.Distance = milesCount.SelectedItem as string;
                searchResponse = await new ApiClient<SearchModel>().GetSearchData(location);
                HandOnSearchResponse();

            }
            else
            {
                SearchEnded();
            }
        }


        // The search's result becomes App.SearchModel and opens the results page, as in SearchPageViewModel.
        private async void HandOnSearchResponse()
        {
            SearchEnded();
            // A null response sets the shared model's status to 202 and shows a network alert
            // instead of navigating.
            if (searchResponse == null)
            {
                App.SearchModel.status = "202";
                await Application.Current.MainPage.DisplayAlert("Alert!.", "Please! Check Your Network Connection.", "Ok");
                return;
            }
            App.SearchModel = searchResponse;
            // Results open only for status 200 with a count other than "0". Any other reply is
            // still stored in App.SearchModel, and the alert shows its count.
            if (searchResponse.status == "200" && searchResponse.count != "0")
            {
                await App.Navigation.PushAsync(new SearchListView(searchResponse));
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert("", "There are " + searchResponse.count + " results for this search. Please check your name spelling or try alternative search terms.", "OK");
            }
        }

        // The search is over: the button is shown as before it was pressed.
        private void SearchEnded()
        {
            switchButtonImage.IsVisible = true;
            searchLabel.IsVisible = false;
            loader.IsVisible = false;
            searchButton.Style = Application.Current.Resources["ButtonBase_Style"] as Style;
        }

        /// <summary>
        /// Gives the same busy look and starts the same search as a button press.
        /// </summary>
        public void MileSelected()
        {
            switchButtonImage.IsVisible = false;
            searchLabel.IsVisible = true;
            searchLabel.Text = "Searching";
            loader.IsVisible = true;
            searchButton.Style = Application.Current.Resources["ButtonBaseSelected_Style"] as Style;


            StartSearch();
        }
        #endregion

    }
}
