/*
 * Drives the logged-in app through a scripted phone: each Run command (tab, type, click, dialog,
 * scan, action, item, back) acts on the app and returns the screen as text, and the assertions
 * search that text. Capture opens the code tab and enters each code, expecting the captured
 * message and closing its dialog, then hands back the same phone so a test can go on from that
 * state. The stored codes are checked through a new Models.ScannedTans rather than the screen, so
 * the list reflects what the app kept. Static shared state such as Camera.FlashModes is changed
 * only inside try/finally, so later tests see it restored.
 */
using System.IO;
using System.Linq;
using Android.Hardware;
using Xunit;

namespace PrisaRel.Tests
{
    public class CodeTests
    {
        /// <summary>
        /// The dialog must be closed with OK before the next code is typed. Every code must be
        /// accepted, so an already captured or malformed code fails the Assert inside the loop, not
        /// at the caller.
        /// </summary>
        static Device.Phone Capture(params string[] codes)
        {
            var phone = App.LoggedIn();
            phone.Run("tab 1");
            foreach (var code in codes)
            {
                phone.Run("type enterCode " + code);
                Assert.Contains("wurde erfasst.", phone.Run("click sendButton"));
                phone.Run("dialog OK");
            }
            return phone;
        }

        [Fact]
        public void TypedCodeIsCapturedOnceAndABadOneIsTold()
        {
            // The code is typed in lower case here, and the upper-case form is then refused as a
            // duplicate, so a second entry of the same code differing only in case is not stored
            // twice.
            var phone = Capture("abcd1234wxyz56");
            // After a successful capture, the input field is cleared.
            Assert.Contains("enterCode: []", phone.Run("screen"));
            phone.Run("type enterCode ABCD1234WXYZ56");
            Assert.Contains("Der Code ABCD1234WXYZ56 wurde bereits erfasst.", phone.Run("click sendButton"));
            phone.Run("dialog OK");
            // A hyphen and a short length give the spelling hint instead of a capture, and nothing
            // is stored, as the single stored entry below shows.
            phone.Run("type enterCode ABCD-1234");
            Assert.Contains("Bitte achten Sie bei der Code-Eingabe auf die genaue Schreibweise", phone.Run("click sendButton"));
            Assert.Single(new Models.ScannedTans().TanList);
        }

        [Fact]
        public void ScannedCodesAreCapturedWithBeepAndTheTorchSwitches()
        {
            var phone = App.LoggedIn();
            phone.Run("tab 1");
            // Opening the scanner starts the camera preview at 640x480 with the flash off.
            Assert.Contains("camera: preview 640x480, flash off", phone.Run("click scanCode"));

            // With a URL, only the value of its tan parameter is captured as the code.
            var screen = phone.Run("scan https://zenratia.example/code?tan=QRST7890ABCD12");
            Assert.Contains("Der Code QRST7890ABCD12 wurde erfasst.", screen);
            Assert.Contains("device: vibrate 100 ms", screen);
            Assert.Contains("device: sound beep.mp3", screen);
            // The result dialog of the previous scan is still open, so this Code 128 read is not
            // captured; once OK closes it, the same read goes through.
            Assert.DoesNotContain("K9L8M7N6P5Q4XX", phone.Run("scan128 K9L8M7N6P5Q4XX"));
            phone.Run("dialog OK");
            Assert.Contains("Der Code K9L8M7N6P5Q4XX wurde erfasst.", phone.Run("scan128 K9L8M7N6P5Q4XX"));
            phone.Run("dialog OK");
            Assert.Contains("genaue Schreibweise", phone.Run("scan hallo welt"));
            phone.Run("dialog OK");

            // Action 0 toggles the torch on and off.
            Assert.Contains("flash torch", phone.Run("action 0"));
            Assert.Contains("flash off", phone.Run("action 0"));
            // With torch removed from the supported flash modes, action 0 cannot turn the flash
            // on, and the next scan shows it still off.
            Camera.FlashModes.Remove(Camera.Parameters.FlashModeTorch);
            try
            {
                phone.Run("action 0");
                screen = phone.Run("scan ZXCV0987ASDF65");
                Assert.Contains("Der Code ZXCV0987ASDF65 wurde erfasst.", screen);
                Assert.Contains("flash off", screen);
                phone.Run("dialog OK");
            }
            finally
            {
                Camera.FlashModes.Add(Camera.Parameters.FlashModeTorch);
            }
            // Leaving the scanner returns to the code tab with no camera lines left on the screen.
            screen = phone.Run("click button");
            Assert.Contains("== MainActivity > CashCodeActivity", screen);
            Assert.DoesNotContain("camera:", screen);
            // The stored list holds the newest code first: the last scan comes first and the first
            // scan comes last.
            Assert.Equal(new[] { "ZXCV0987ASDF65", "K9L8M7N6P5Q4XX", "QRST7890ABCD12" }, new Models.ScannedTans().TanList.Select(t => t.Id));
        }

        [Fact]
        public void SendingStoresEachAnswerAndTheMilesArrive()
        {
            // Three codes are captured so the service can answer each differently: here one is
            // accepted and two come back as faulty.
            var phone = Capture("ABCD1234EFGH56", "NOPE0000000000", "USED0000000042");
            var screen = phone.Run("tab 2");
            Assert.Contains("name: Erfasste Codes | description: 3 Codes | more: image pfeil_grau", screen);
            // With the network off, sending is refused and the three codes stay in the captured
            // list.
            phone.Run("net off");
            Assert.Contains("Codes können nicht übermittelt werden.", phone.Run("click sendButton"));
            phone.Run("dialog OK");
            phone.Run("net on");

            // The send only starts after the Ja confirmation, and the progress then shows 3 of 3
            // codes at 100%.
            phone.Run("click sendButton");
            screen = phone.Run("dialog Ja");
            Assert.Contains("text2: 3/3", screen);
            Assert.Contains("text1: 100%", screen);
            screen = phone.Run("dialog schließen");
            Assert.Contains("name: Gesendete Codes | description: 1 Code", screen);
            Assert.Contains("name: Fehlerhafte Codes | description: 2 Codes", screen);

            screen = phone.Run("item 2");
            Assert.Contains("USED0000000042 | scanDate: Erfasst am", screen);
            Assert.Contains("reason: Der Code wurde bereits von einem anderen Teilnehmer eingelöst.", screen);
            Assert.Contains("reason: Der Code ist unbekannt.", screen);
            // The accepted code is booked for the member as a transaction named after the code,
            // worth 50, and the home tab shows the preliminary miles from that same member state.
            Assert.Equal(50, App.State.Members[0].Transactions.Single(t => t.PromotionAlias == "Code ABCD1234EFGH56").ZenratiaAmount);
            Assert.Contains("preliminaryMilesLabel: " + App.State.Members[0].Balance.PreliminaryMiles + " zenratia", phone.Run("tab 0"));
        }

        [Fact]
        public void FaultyCodeIsReportedWithTheComment()
        {
            // The captured code is sent so it lands in the faulty list, which item 2 opens before
            // its first row is reported.
            var phone = Capture("UNKNOWN0000001");
            phone.Run("tab 2");
            phone.Run("click sendButton");
            phone.Run("dialog Ja");
            phone.Run("dialog schließen");
            phone.Run("item 2");
            phone.Run("item 0");
            phone.Run("dialog Code melden");
            phone.Run("type dialog klebt nicht");
            // A report that cannot be sent offline shows an error, so it is repeated once the
            // network is back.
            phone.Run("net off");
            Assert.Contains("Code konnte nicht gemeldet werden.", phone.Run("dialog Senden"));
            phone.Run("dialog OK");
            phone.Run("net on");

            phone.Run("item 0");
            phone.Run("dialog Code melden");
            phone.Run("type dialog klebt nicht");
            // After a successful report, the code is gone from the faulty list, and the service
            // holds its tan and comment.
            Assert.DoesNotContain("UNKNOWN0000001", phone.Run("dialog Senden"));
            var report = App.State.Reports.Last();
            Assert.Equal("UNKNOWN0000001", report["tan"]);
            Assert.Equal("klebt nicht", report["comment"]);
            phone.Run("back");
            Assert.Contains("code: UNKNOWN0000001 | scanDate: Erfasst am", phone.Run("item 3"));
        }

        [Fact]
        public void CodesAreDeletedOneByOneByListAndAll()
        {
            var phone = Capture("DELETE00000001", "DELETE00000002", "DELETE00000003");
            phone.Run("tab 2");
            phone.Run("item 0");
            // Item 0 opens the list of captured codes and item 0 of that list asks before deleting
            // one code.
            Assert.Contains("Wollen Sie diesen Code löschen?", phone.Run("item 0"));
            // Abbrechen keeps all three, so row 1 is still there; Löschen leaves two, so there is
            // no row 2.
            Assert.Contains("row 1:", phone.Run("dialog Abbrechen"));
            phone.Run("item 0");
            Assert.DoesNotContain("row 2:", phone.Run("dialog Löschen"));

            // Action 0 in the list asks to delete all codes, and Ja empties both the list and the
            // store.
            Assert.Contains("Wollen Sie alle Codes in der Liste löschen?", phone.Run("action 0"));
            Assert.DoesNotContain("row 0:", phone.Run("dialog Ja"));
            Assert.Empty(new Models.ScannedTans().TanList);

            phone.Run("back");
            phone.Run("tab 1");
            phone.Run("type enterCode DELETE00000004");
            phone.Run("click sendButton");
            phone.Run("dialog OK");
            phone.Run("tab 2");
            // Deleting all from the overview tab also works and shows a count of 0 captured codes.
            phone.Run("action 0");
            Assert.Contains("name: Erfasste Codes | description: 0 Codes", phone.Run("dialog Ja"));
            Assert.Empty(new Models.ScannedTans().TanList);
        }
    }
}
