/*
 * Shared helpers for saving values to secure storage and showing alerts on the current main page.
 * Strings are stored as they are and anything else is JSON-serialized, so readers must deserialize
 * non-string keys. DisplayAlert refreshes Constant's connectivity flag first and replaces the
 * caller's message with a no-connection notice when offline. Both catch any exception, report it
 * through CrashLogger and show a generic alert.
 */
namespace FENVORIO.Helper
{
    using System;
    using System.Threading.Tasks;

    using Newtonsoft.Json;

    using Xamarin.Essentials;
    using Xamarin.Forms;

    /// <summary>
    /// Class contains all common functions
    /// </summary>
    public class Functions
    {
        /// <summary>
        /// look function for key with T type value containment
        /// </summary>
        public static async Task StoreValueInSecureStorage<T>(string key, T value)
        {
            try
            {
                string Storevalue;

                // A null value is not a string, so it goes through JSON and is stored as the text
                // null.
                if (value is string)
                {
                    Storevalue = value as string;
                }
                else
                {
                    Storevalue = JsonConvert.SerializeObject(value);
                }

                await SecureStorage.SetAsync(key, Storevalue);
            }
            catch (Exception ex)
            {
                CrashLogger.SendErrorlog(ex);

                // This alert sits in the catch block, so if it fails too, for example with no main
                // page set, the exception reaches the caller.
                await Application.Current.MainPage.DisplayAlert("Alert", "It seems something is wrong.", "Ok");
            }
        }

        /// <summary>
        /// Look Function to isplayalert with ok button
        /// </summary>
        public static async Task DisplayAlert(string Title, string Message, string ButtonText)
        {
            try
            {
                Constant.CheckConnection();
                if (Constant.Internet == true)
                {
                    await Application.Current.MainPage.DisplayAlert(Title, Message, ButtonText);
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("Message", "It seems you are not connected with internet", "Ok");
                }
            }
            catch (Exception ex)
            {
                CrashLogger.SendErrorlog(ex);

                await Application.Current.MainPage.DisplayAlert("Alert", "It seems something is wrong.", "Ok");
            }
        }
    }
}
