/*
 * Checks the main screen's five tabs, the statistics sent to the service, service messages, the
 * info tab, and what the back key does. App.State holds the service side: the tests read the
 * statistics and reports from it, and they change MinimumVersion, and DeviceHost.MissingApps on
 * the device, only inside try/finally, so later tests see the usual setup.
 */
using System.Linq;
using Android.Runtime;
using Xunit;

namespace PrisaRel.Tests
{
    public class MainTests
    {
        [Fact]
        public void MainShowsFiveTabsSwitchesThemAndSendsTheStatistics()
        {
            var before = App.State.Statistics.Count;
            var phone = App.LoggedIn();
            // The star marks the selected tab, which is the home tab after login.
            Assert.Contains("tabs: *0 small_iconhome* 1 small_iconcashcode 2 small_iconoverview 3 small_iconinfo 4 small_iconsettings", phone.Run("screen"));
            Assert.Contains("== MainActivity > CashCodeActivity", phone.Run("tab 1"));
            Assert.Contains("== MainActivity > SettingsActivity", phone.Run("tab 4"));
            Assert.Contains("actionbar_title: Einstellungen", phone.Run("screen"));

            // Logging in sends exactly one statistic. It holds the app version and the device's
            // screen size and dpi as this test environment gives them.
            var statistic = App.State.Statistics.Skip(before).Single();
            Assert.Equal("1.0", statistic["version"]);
            Assert.Equal("480x800", statistic["screenResolution"]);
            Assert.Equal("240", statistic["dpi"]);
            Assert.Equal("DOW", statistic["site"]);
        }

        [Fact]
        public void MessageOfTheServiceShowsAsErrorDialog()
        {
            // Raising the minimum version makes the service answer with a message, which the app
            // shows as an error dialog.
            App.State.MinimumVersion = "1.1";
            try
            {
                var screen = App.LoggedIn().Run("screen");
                Assert.Contains("-- dialog: Fehler", screen);
                Assert.Contains("Bitte aktualisieren Sie die App auf Version 1.1.", screen);
            }
            finally
            {
                App.State.MinimumVersion = "1.0";
            }
        }

        [Fact]
        public void InfoTabHandsOverTheRecommendationAndOpensThePages()
        {
            var phone = App.LoggedIn();
            var screen = phone.Run("tab 3");
            Assert.Contains("row 6: info_listitem_text: Weitere Informationen", screen);

            // Item 0 passes the recommendation to a chooser, with a subject and a store link.
            screen = phone.Run("item 0");
            Assert.Contains("handed to another app: android.intent.action.CHOOSER", screen);
            Assert.Contains("SUBJECT: Persönliche Empfehlung!", screen);
            Assert.Contains("Zur App: http://play.google.com/store/apps/details?id=de.zenratia.app.prisarel", screen);
            Assert.Contains("VIEW market://details?id=de.zenratia.app.prisarel", phone.Run("item 1"));
            // If no app handles market links, item 1 shows a dialog instead of opening the store.
            DeviceHost.MissingApps.Add("market");
            try
            {
                Assert.Contains("-- dialog: Bewertung nicht möglich", phone.Run("item 1"));
                phone.Run("dialog OK");
            }
            finally
            {
                DeviceHost.MissingApps.Clear();
            }

            var pages = new[] { "AGB", "Datenschutzerklärung", "Haftung", "Impressum", "Weitere Informationen" };
            var texts = new[] { "paragraph_label_12: 12. Gerichtsstand", "contentID27: Stand Oktober 2013", "Liability_Terms_Name: Haftungsausschluss",
                "Imprint_Guarantee_Name: Gewährleistung", "FurtherInformations_Version: PrisaRel Version 1.0" };
            // Items 2 to 6 open the pages in this order, each with a title and a line of its text;
            // back returns to the info tab each time.
            for (var i = 0; i < pages.Length; i++)
            {
                screen = phone.Run("item " + (i + 2));
                Assert.Contains("actionbar_title: " + pages[i], screen);
                Assert.Contains(texts[i], screen);
                Assert.Contains("> InfoActivity", phone.Run("back"));
            }
        }

        [Fact]
        public void BackReturnsInsideTheTabAndAsksBeforeTheAppCloses()
        {
            var phone = App.LoggedIn();
            phone.Run("click konto");
            Assert.Contains("> TransactionsActivity", phone.Run("screen"));
            // Back first leaves a screen opened inside the tab.
            Assert.Contains("> HomeActivity", phone.Run("back"));

            // Back on the tab's first screen asks before closing. Abbrechen stays on the tab, and
            // OK closes the app.
            var screen = phone.Run("back");
            Assert.Contains("Wollen Sie die App beenden?", screen);
            Assert.Contains("> HomeActivity", phone.Run("dialog Abbrechen"));
            phone.Run("back");
            Assert.Contains("[the app is closed]", phone.Run("dialog OK"));
        }

        [Fact]
        public void BackOnSettingsAsksFirst()
        {
            var phone = App.LoggedIn();
            phone.Run("tab 4");
            Assert.Contains("Wollen Sie die App beenden?", phone.Run("back"));
            Assert.Contains("[the app is closed]", phone.Run("dialog OK"));
        }
    }
}
