using System;
using System.Threading.Tasks;
using FENVORIO.Helper;
using Xamarin.Essentials;
using Xunit;

namespace FENVORIO.Tests
{
    public class HelperTests
    {
        [Fact]
        public async Task StorageKeepsStringsAsTheyAreAndObjectsAsJsonAndCommandsRunTheirAction()
        {
            await Functions.StoreValueInSecureStorage("text", "plain");
            await Functions.StoreValueInSecureStorage("list", new[] { 1.5, 2 });
            Assert.Equal("plain", await SecureStorage.GetAsync("text"));
            // The array literal is a double[], so the whole number 2 is stored in the JSON as 2.0.
            Assert.Equal("[1.5,2.0]", await SecureStorage.GetAsync("list"));
            string given = null;
            // The lambda records its argument in given, and the assertion just after it shows that
            // Execute ran it before returning.
            CommandHelper.Create<string>(text => Task.FromResult(given = text)).Execute("run");
            Assert.Equal("run", given);
        }

        // Constant.Internet is stale (the opposite of the network) until DisplayAlert checks the connection.
        [Theory]
        [InlineData(null, "The message")]
        [InlineData("none", "It seems you are not connected with internet")]
        public void DisplayAlertShowsTheAlertOnlineAndTheNotConnectedMessageOffline(string network, string shown)
        {
            Phone.OnTabs();
            // In the online case (network null) the flag is false, and in the offline case it is
            // true.
            Constant.Internet = network != null;
            Environment.SetEnvironmentVariable("FENVORIO_NETWORK", network);
            try
            {
                Phone.Do(() => _ = Functions.DisplayAlert("Title", "The message", "Ok"));
                Phone.Until(() => Phone.Alert(shown));
            }
            finally
            {
                Environment.SetEnvironmentVariable("FENVORIO_NETWORK", null);
            }
        }
    }
}
