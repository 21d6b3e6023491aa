/*
 * Covers login, the saved account, the password link and logout. Each test starts the app through
 * App.Start, or through App.LoggedIn when it needs a signed-in session, and then checks the screen
 * and the files in the documents folder. Logging in writes account.xml, and logging out removes it
 * together with the stored balance, bookings and codes.
 */
using System.IO;
using Xunit;

namespace PrisaRel.Tests
{
    public class LoginTests
    {
        [Fact]
        public void StartOpensLoginThenMainOnceTheLoginIsSaved()
        {
            Assert.Contains("== LoginActivity", App.Start().Run("screen"));

            App.LoggedIn();
            var statistics = App.State.Statistics.Count;
            // Restarting on the same home directory finds the saved login and goes straight to the
            // home tab.
            var screen = App.Start(System.Environment.GetEnvironmentVariable("HOME")).Run("screen");
            // The statistics reach the service only with the stored credentials.
            Assert.Equal(statistics + 1, App.State.Statistics.Count);
            Assert.Contains("== MainActivity > MapperActivity > HomeActivity", screen);
            Assert.Contains("Willkommen Anna Muster", screen);
        }

        [Fact]
        public void LoginTellsOfflineEmptyAndWrongInput()
        {
            var phone = App.Start();
            phone.Run("net off");
            // With no network, the login button only reports that there is no connection.
            Assert.Contains("Keine Verbindung", phone.Run("click Login_EnterLoginButton"));
            phone.Run("dialog OK");
            phone.Run("net on");
            phone.Run("type Login_EnterLoginMain anna");
            // A user name without a password is refused before any login is tried.
            Assert.Contains("Bitte geben Sie Ihre Benutzerdaten ein.", phone.Run("click Login_EnterLoginButton"));
            phone.Run("dialog OK");
            phone.Run("type Login_EnterLoginPassword falsch");
            var screen = phone.Run("click Login_EnterLoginButton");
            Assert.Contains("Login war nicht erfolgreich", screen);
            Assert.Contains("== LoginActivity", screen);
            // A failed login stores no account file.
            Assert.False(File.Exists(App.Documents("account.xml")));
        }

        [Fact]
        public void RightLoginStoresTheAccountAndOpensTheFirstTab()
        {
            var phone = App.LoggedIn();
            Assert.Contains("tabs: *0 small_iconhome*", phone.Run("screen"));
            var stored = File.ReadAllText(App.Documents("account.xml"));
            Assert.Contains("<Username>anna</Username>", stored);
            // The credentials are written to account.xml exactly as they were typed.
            Assert.Contains("<Password>geheim</Password>", stored);

            // Setting the account to null replaces the stored user name and password.
            PrisaRelApplication.Account.SetAccount(null, null);
            stored = File.ReadAllText(App.Documents("account.xml"));
            Assert.DoesNotContain("<Username>anna</Username>", stored);
            Assert.DoesNotContain("<Password>geheim</Password>", stored);
        }

        [Fact]
        public void ForgottenPasswordLinkGoesToTheBrowser()
        {
            var phone = App.Start();
            Assert.Contains("handed to another app: android.intent.action.VIEW https://account.example/password", phone.Run("click Login_ForgetLogin"));
        }

        [Fact]
        public void LogoutAfterConfirmationDeletesTheDataAndOpensLogin()
        {
            var phone = App.LoggedIn();
            phone.Run("tab 1");
            phone.Run("type enterCode ABCD1234EFGH56");
            phone.Run("click sendButton");
            phone.Run("dialog OK");
            phone.Run("tab 4");
            Assert.Contains("Wollen Sie sich wirklich abmelden?", phone.Run("click Settings_Logout"));
            // Abbrechen keeps the user logged in on the settings tab. OK opens the login, and back
            // from there closes the app.
            Assert.Contains("== MainActivity > SettingsActivity", phone.Run("dialog Abbrechen"));
            phone.Run("click Settings_Logout");
            Assert.Contains("== LoginActivity", phone.Run("dialog OK"));
            Assert.Contains("[the app is closed]", phone.Run("back"));
            // Logout deletes the account, balance, bookings and code files.
            foreach (var file in new[] { "account.xml", "balance.xml", "transactions.xml", "tans.xml" })
                Assert.False(File.Exists(App.Documents(file)), file);
        }
    }
}
