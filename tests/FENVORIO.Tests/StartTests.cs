/*
 * Starts the built app as a separate dotnet process, drives it by writing tap commands to its
 * standard input, and checks the screen dumps it prints to standard output.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace FENVORIO.Tests
{
    public class StartTests
    {
        // The program as a user starts it: a first launch shows the notice, its button the conditions, Reject ends it.
        [Fact]
        public void StartShowsTheNoticeThenTheConditionsAndRejectEndsTheApp()
        {
            var start = new ProcessStartInfo("dotnet", typeof(iOS.AppDelegate).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
            // Each run gets a new, empty temporary home directory.
            start.Environment["HOME"] = Directory.CreateTempSubdirectory().FullName;
            using var app = Process.Start(start);
            app.StandardInput.WriteLine("tap NoticeButton");
            app.StandardInput.WriteLine("tap ButtonReject");
            // Waits up to 30 seconds; if the app is still running, WaitForExit returns false and
            // the test fails.
            Assert.True(app.WaitForExit(30000));
            var screens = app.StandardOutput.ReadToEnd();
            Assert.Contains("== FENVORIO.Views.NoticePopupPage ==\nLabel Notice: ", screens);
            Assert.Contains("== FENVORIO.MainPage ==", screens);
            // The conditions screen must list an unchecked box, then Accept, then Reject, each on
            // its own line.
            Assert.Contains("CheckBox CheckBox: [ ]\nButton ButtonAccept: Accept\nButton ButtonReject: Reject\n", screens);
        }
    }
}
