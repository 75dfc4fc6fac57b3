namespace FENVORIO.Helper
{
    using System;

    using Newtonsoft.Json;

    using Xamarin.Essentials;

    public static class UserHelper
    {
        private const string FirstLunchKey = "FirstLunch";

        /// <summary>The date the user first accepted the conditions, kept in secure storage; null before that.</summary>
        public static DateTime? IsFirstLunch
        {
            get
            {
                // Result blocks the calling thread until secure storage answers.
                string value = SecureStorage.GetAsync(FirstLunchKey).Result;
                return value == null ? (DateTime?)null : JsonConvert.DeserializeObject<DateTime>(value);
            }
            // The write starts without being awaited, so a read right after may still see null.
            // Assigning null throws at Value.
            set => _ = Functions.StoreValueInSecureStorage(FirstLunchKey, value.Value);
        }
    }
}
