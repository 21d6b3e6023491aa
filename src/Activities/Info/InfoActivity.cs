/*
 * Shows the menu of the info tab and routes each choice. On each resume the screen builds a fixed
 * list of labels, binds it to the list view through InfoListAdapter and hooks the click handler.
 * The handler reads the clicked label back and switches on its text. Four labels open a child
 * screen through the parent TabGroupActivity, so they stay inside the tab. "Weiterempfehlung der
 * App" and "Bewertung" hand off to other apps through an email chooser or a store link, and show a
 * dialog if none can be started. List labels and case labels must match exactly, or a click does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Widget;
using Android.Webkit;
using Android.Views;
using PrisaRel.Activities.Info.Adapters;
using PrisaRel.Utils.TabGroup;

namespace PrisaRel.Activities.Info
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class InfoActivity : Activity
    {
        /// <summary>
        /// ShowData replaces both fields on every resume.
        /// </summary>
        private ListView _listView;
        private InfoListAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);
            
            base.OnCreate(bundle);

            // OnResume replaces this layout with the list layout, and that one is what stays
            // visible.
            SetContentView(Resource.Layout.Info);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Setting the content view on each resume inflates a fresh list view. The click
            // handler added in ShowData therefore lands on a new view each time instead of
            // stacking on an old one.
            SetContentView(Resource.Layout.List);

            _listView = FindViewById<ListView>(Resource.Id.List_ListView);
            ShowData();

            PrisaRelApplication.ClearActionBar();
            PrisaRelApplication.MainActivity.ActionBar.SetTitle(GetString(Resource.String.Info_Title));
        }

        /// <summary>
        /// The order of this list is the order on screen. Each string is also the key that
        /// ListViewItemClick switches on.
        /// </summary>
        private void ShowData()
        {
            var list = new List<string>
            {
                "Weiterempfehlung der App",
                "Bewertung",
                "AGB",
                "Datenschutzerklärung",
                "Haftung",
                "Impressum",
                "Weitere Informationen"
            };

            _adapter = new InfoListAdapter(this, list);
            _listView.Adapter = _adapter;
            _listView.ItemClick += ListViewItemClick;
        }

        private void ListViewItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The row's label comes back from the adapter by position, and the switch picks the
            // branch by that text. A label with no matching case falls through, and nothing
            // happens.
            var item = _adapter.GetItemAtPosition(e.Position);

            switch (item)
            {
                // Starting the screen through the hosting TabGroupActivity keeps it inside the
                // tab. If this activity has no such parent, the as cast yields null and the call
                // throws.
                case "Weitere Informationen":
                    (Parent as TabGroupActivity).StartChildActivity("FurtherInformations", new Intent(this, typeof(FurtherInformations)));
                    break;
                case "Weiterempfehlung der App":
                    const string subject = "Persönliche Empfehlung! Jetzt die Android-App von Feldgut Agrar downloaden.";
                    var text = string.Concat("<p>Mit der neuen PrisaRel App sammeln Sie Ihre zenratia einfach per Handy.<br />", "Durch einfaches Scannen des Codes werden Ihnen die entsprechenden zenratia automatisch auf Ihr Konto gutgeschrieben.<br />","Ihren aktuellen Kontostand sehen Sie ebenfalls direkt in der App.</p><p>", "Laden Sie am besten noch heute die praktische PrisaRel App herunter:</p><p>", "Zur App: <a href=\"http://play.google.com/store/apps/details?id=de.zenratia.app.prisarel\">http://play.google.com/store/apps/details?id=de.zenratia.app.prisarel</a></p>");

                    // An ACTION_SEND intent of type text/html. Html.FromHtml turns the markup into
                    // styled text, so mail apps get formatted text with a link instead of raw
                    // tags.
                    var email = new Intent(Android.Content.Intent.ActionSend);
                    email.SetType("text/html");
                    email.PutExtra(Android.Content.Intent.ExtraSubject, subject);
                    email.PutExtra(Android.Content.Intent.ExtraText, Android.Text.Html.FromHtml(text));
                    try
                    {
                        // CreateChooser lets the user pick the sending app. If starting it throws
                        // ActivityNotFoundException, the catch shows a dialog instead of crashing.
                        StartActivityForResult(Android.Content.Intent.CreateChooser(email, "Sende E-Mail..."), 1);
                    }
                    catch (ActivityNotFoundException) 
                    {
                        // The dialog's only button has an empty handler, so all it does is close
                        // the dialog.
                        new AlertDialog.Builder(this)
                            .SetTitle(GetString(Resource.String.Info_EmailNotPossible_Title))
                            .SetMessage(GetString(Resource.String.Info_EmailNotPossible_Message))
                            .SetNegativeButton(GetString(Resource.String.Offline_Confirm), (s, args) => { })
                            .Show();
                    }
                    break;
                case "Bewertung":
                    // The market scheme opens the store app's page for this package. The catch shows
                    // a dialog on a device without a store app.
                    try
                    {
                        StartActivityForResult(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=de.zenratia.app.prisarel")), 1);
                    }
                    catch (ActivityNotFoundException)
                    {
                        new AlertDialog.Builder(this)
                            .SetTitle(GetString(Resource.String.Info_RatingNotPossible_Title))
                            .SetMessage(GetString(Resource.String.Info_RatingNotPossible_Message))
                            .SetNegativeButton(GetString(Resource.String.Offline_Confirm), (s, args) => { })
                            .Show();
                    }
                    break;
                // The remaining labels each open their screen as a child of the tab group, under
                // its own id string.
                case "AGB":
                    (Parent as TabGroupActivity).StartChildActivity("GeneralTerms", new Intent(this, typeof(GeneralTerms)));
                    break;
                case "Datenschutzerklärung":
                    (Parent as TabGroupActivity).StartChildActivity("DataPrivacy", new Intent(this, typeof(DataPrivacy)));
                    break;
                case "Impressum":
                    (Parent as TabGroupActivity).StartChildActivity("Imprint", new Intent(this, typeof(Imprint)));
                    break;
                case "Haftung":
                    (Parent as TabGroupActivity).StartChildActivity("Liability", new Intent(this, typeof(Liability)));
                    break;
            }
        }
    }
}
