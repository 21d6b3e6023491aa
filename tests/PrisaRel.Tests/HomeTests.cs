/*
 * Checks the home tab, the bookings list, the pending bookings and the shop for the logged-in
 * member, comparing the screen text with the member's data in App.State. The balance and the
 * bookings are also checked in balance.xml and transactions.xml. Tests that change the shared
 * member data to see a reload undo the change in a finally block, so the other tests see the
 * original values.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace PrisaRel.Tests
{
    public class HomeTests
    {
        [Fact]
        public void HomeShowsTheBalanceStoresItAndKeepsItOffline()
        {
            var balance = App.State.Members[0].Balance;
            var phone = App.LoggedIn();
            var screen = phone.Run("screen");
            Assert.Contains("headLabel: Willkommen Anna Muster", screen);
            Assert.Contains("availableMilesLabel: " + balance.AvailableMiles + " zenratia", screen);
            Assert.Contains("preliminaryMilesLabel: " + balance.PreliminaryMiles + " zenratia", screen);
            Assert.Contains("120 zenratia verfallen am 31.03.2027", screen);
            Assert.Contains("lastUpdateLabel: Stand vom ", screen);
            // The shown balance is also written to balance.xml.
            Assert.Contains("<AvailableMiles>" + balance.AvailableMiles + "</AvailableMiles>", File.ReadAllText(App.Documents("balance.xml")));

            // The service balance is raised by 10 so that the reload by action 0 can show the new
            // value.
            balance.AvailableMiles += 10;
            try
            {
                Assert.Contains("availableMilesLabel: " + balance.AvailableMiles + " zenratia", phone.Run("action 0"));
                phone.Run("net off");
                // Offline, the reload keeps the last shown value and does not show the further 10.
                // The finally block takes off both increases of 10 so the shared balance ends as
                // it started.
                balance.AvailableMiles += 10;
                Assert.Contains("availableMilesLabel: " + (balance.AvailableMiles - 10) + " zenratia", phone.Run("action 0"));
            }
            finally
            {
                balance.AvailableMiles -= 20;
            }
        }

        [Fact]
        public void BookingsListEveryBookingWithItsStatusAndOpenTheLegend()
        {
            var phone = App.LoggedIn();
            var screen = phone.Run("click konto");
            Assert.Contains("actionbar_title: Kontobewegungen", screen);
            // Row 0 shows the status icon, date, partner, promotion and amount of a booking.
            Assert.Contains("row 0: icon: image status_award | date: 02.10.2026 | partner: Feldgut Agrar | promotion: Saatgut Herbst | amount: 500", screen);
            // Each of these status icons appears on at least one row.
            foreach (var icon in new[] { "status_undone", "status_removed", "status_expired", "status_done" })
                Assert.Contains("icon: image " + icon, screen);
            Assert.Contains("<PostingType>GREY</PostingType>", File.ReadAllText(App.Documents("transactions.xml")));

            // Action 0 opens the legend of the status icons, and back returns to the bookings.
            screen = phone.Run("action 0");
            Assert.Contains("actionbar_title: Info über Transaktionen", screen);
            Assert.Contains("row 4: icon: image status_expired | name: verfallen", screen);
            Assert.Contains("> TransactionsActivity", phone.Run("back"));
        }

        [Fact]
        public void BookingsTellWhenThereAreNoneOrNoNetwork()
        {
            // This member has no bookings, so the hint is shown. An offline reload by action 1
            // replaces the hint with the no-connection text.
            var phone = App.LoggedIn("bernd", "sommer");
            Assert.Contains("transactions_hint_textView: Es sind keine Kontobewegungen vorhanden.", phone.Run("click konto"));
            phone.Run("net off");
            var screen = phone.Run("action 1");
            Assert.Contains("transactions_no_connection_textView: Keine Verbindung", screen);
            Assert.DoesNotContain("transactions_hint_textView", screen);
        }

        [Fact]
        public void PendingBookingsShowOnlyTheYellowOnes()
        {
            var phone = App.LoggedIn();
            var screen = phone.Run("click preliminaryMiles");
            var rows = screen.Split('\n').Where(l => l.Contains(" row ")).ToList();
            Assert.NotEmpty(rows);
            // Only bookings with the YELLOW posting type appear, each with the status_undone icon.
            Assert.All(rows, row => Assert.Contains("status_undone", row));
            Assert.Contains("Dünger Aktion", screen);

            var pending = App.State.Members[0].Transactions.Where(t => t.PostingType == "YELLOW").ToList();
            // With every pending booking switched to GREEN, a reload by action 1 lists no rows and
            // shows the hint; the finally block turns them back to YELLOW.
            pending.ForEach(t => t.PostingType = "GREEN");
            try
            {
                screen = phone.Run("action 1");
                Assert.Contains("transactions_hint_textView:", screen);
                Assert.DoesNotContain(" row ", screen);
            }
            finally
            {
                pending.ForEach(t => t.PostingType = "YELLOW");
            }

            phone = App.LoggedIn("bernd", "sommer");
            Assert.Contains("transactions_hint_textView:", phone.Run("click preliminaryMiles"));
        }

        [Fact]
        public void ShopShowsItsPage()
        {
            var screen = App.LoggedIn().Run("click praemienshop");
            Assert.Contains("actionbar_title: Prämienshop", screen);
            Assert.Contains("partner_webview: web page https://rewards-portal.example/praemien_suche", screen);
            // Once the page is shown, no progress indicator is left in the action bar.
            Assert.DoesNotContain("actionbar_progress", screen);
        }
    }
}
