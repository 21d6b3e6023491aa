/*
 * Fills a fixed liability screen with two sections. In OnCreate each section gets a heading and a
 * body text written into text views, and OnResume sets the shared action bar title. The
 * data-security body is one string joined from an intro and six numbered points, with a blank line
 * between each.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Widget;
using Android.Webkit;
using Android.Views;

namespace PrisaRel.Activities.Info
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class Liability : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // Must come before SetContentView, or Android rejects the window feature.
            RequestWindowFeature(WindowFeatures.NoTitle);
            
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Liability);

            // The ids are looked up without null checks, so the Liability layout must contain all
            // four views or OnCreate throws.
            FindViewById<TextView>(Resource.Id.Liability_DataSecurity_Name).Text = "Hinweise zur Datensicherheit";
            // Each "\n\n" between the pieces leaves an empty line. The intro and the six numbered
            // points therefore show as separate paragraphs inside one text view.
            FindViewById<TextView>(Resource.Id.Liability_DataSecurity_Text).Text = string.Concat("Wir garantieren Dir: Sicherheit steht für zenratia an erster Stelle. Aus folgenden Gründen sind Deine Daten bei uns sicher:", "\n\n", "1. Da der Zahlungsverkehr nicht über uns, sondern zwischen Dir und unseren Partnern abgewickelt wird, benötigen wir zur Führung Deines zenratia Kontos weder Deine Kontoverbindung noch Deine Kreditkartennummer.", "\n\n", "2. Für die Anmeldung bei zenratia werden nur die Daten abgefragt, die wir für die Eröffnung Deines zenratia Kontos und die Zusendung Deiner Prämien unbedingt benötigen. Dazu gehören Dein Name und Deine Anschrift, Deine E-Mail-Adresse, ein frei gewählter Benutzername und Dein Passwort.", "\n\n", "3. Sicher ist sicher: Deine gesamten persönlichen Daten werden durch das besonders sichere Verfahren SSL verschlüsselt an unseren Server übermittelt.", "\n\n", "4. Das Sammeln von zenratia bei unseren Partnern, die Gutschrift der zenratia auf Deinem Konto sowie alle weiteren Übertragungen Deiner Daten und Transaktionen werden in Abstimmung mit unseren Partnern ebenfalls so weit wie möglich mit moderner Technik verschlüsselt und damit vor dem Zugriff unberechtigter Dritter geschützt.", "\n\n", "5. zenratia Teilnehmer können ihr Passwort selbständig und so oft sie wollen ändern.", "\n\n", "6. In jedem Fall gilt: Bei der Abwicklung des zenratia Programms bedienen wir uns zuverlässiger, sorgfältig ausgewählter Dienstleister. Zu anderen Zwecken gibt zenratia Deine Daten in keinem Fall an Dritte weiter, wenn Du nicht vorher hierzu Dein Einverständnis erklärt hast.");
            FindViewById<TextView>(Resource.Id.Liability_Terms_Name).Text = "Haftungsausschluss";
            FindViewById<TextView>(Resource.Id.Liability_Terms_Text).Text = string.Concat("Die von den zenratia Websites weiterverweisenden externen Links zu Angeboten Dritter führen zu Inhalten der jeweiligen Anbieter; in keinem Fall handelt es sich um Angebote des zenratia Bonusprogramms bzw. der zenratia GmbH.", "\n\n", "Die zenratia GmbH hat keinerlei Einfluss auf die dort bereitgehaltenen Inhalte und macht sich diese auch nicht zu eigen.");
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The action bar belongs to the main activity, not to this one, so it is reset and
            // retitled on every resume while this screen sits in the tab.
            PrisaRelApplication.ClearActionBar();
            PrisaRelApplication.MainActivity.ActionBar.SetTitle("Haftung");
        }
    }
}
