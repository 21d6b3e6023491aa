/*
 * Shows how many stored codes are captured, sent, faulty and reported, and sends the captured ones
 * to the service. Each resume rebuilds the four rows from PrisaRelApplication.ScannedTans and adds
 * the delete-all action to the shared action bar again. Deleting, and closing the send dialog,
 * rebuild the rows as well. Sending goes through a confirmation, a progress dialog and SendCode,
 * which redeems one code at a time and calls itself from each answer until the progress reaches
 * the count. A row click opens CodesActivity inside the enclosing tab group with the row's kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using PrisaRel.Activities.CodeOverview.Adapters;
using PrisaRel.Models;
using PrisaRel.Utils.CustomComponents.ActionBar;
using PrisaRel.Utils.TabGroup;
using ProgressDialog = PrisaRel.Utils.CustomComponents.ProgressDialog;

namespace PrisaRel.Activities.CodeOverview
{
    /// <summary>
    /// The CodeOverview tab's first screen: how many codes are captured, sent, faulty and
    /// reported; sends the captured codes to zenratia.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class CodeOverviewActivity : Activity
    {
        private ListView _listView;
        private TanOverviewListAdapter _adapter;
        private Button _sendButton;

        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ActivityCodeOverview);

            _listView = FindViewById<ListView>(Resource.Id.list);
            _listView.ItemClick += ListViewItemClick;
            _sendButton = FindViewById<Button>(Resource.Id.sendButton);
            // The send button is only visible while at least one captured code exists; ShowData
            // decides.
            _sendButton.Click += (s, args) => SendCodes();
        }

        protected override void OnResume()
        {
            base.OnResume();

            PrisaRelApplication.ClearActionBar();
            PrisaRelApplication.MainActivity.ActionBar.SetTitle(Resource.String.Codeuebersicht);
            // The action bar belongs to the main activity and is shared by all tabs, so it is
            // cleared and filled again on every resume.
            PrisaRelApplication.MainActivity.ActionBar.AddAction(new ActionBarAction(this, Resource.Drawable.icon_codes_clear, DeleteAll));

            ShowData();
        }

        private void ShowData()
        {
            // Read afresh on each call, so counts reflect deletes and send results done elsewhere.
            var tans = PrisaRelApplication.ScannedTans.TanList;
            var items = new List<TanOverview>
            {
                NewOverview(Resource.Drawable.icon_erfasste_codes, GetString(Resource.String.Erfasste_Codes), Tan.TanTypes.Scanned, tans),
                NewOverview(Resource.Drawable.icon_gesendete_codes, "Gesendete Codes", Tan.TanTypes.Send, tans),
                NewOverview(Resource.Drawable.icon_fehlerhafte_codes, GetString(Resource.String.Fehlerhafte_Codes), Tan.TanTypes.Error, tans),
                NewOverview(Resource.Drawable.icon_gemeldete_codes, GetString(Resource.String.Gemeldete_Codes), Tan.TanTypes.Reported, tans)
            };

            _adapter = new TanOverviewListAdapter(this, items);
            _listView.Adapter = _adapter;
            // With no captured code, nothing could be sent, so the button is hidden.
            _sendButton.Visibility = tans.Any(t => t.TanType == Tan.TanTypes.Scanned) ? ViewStates.Visible : ViewStates.Gone;
        }

        private static TanOverview NewOverview(int image, string title, Tan.TanTypes tanType, List<Tan> tans)
        {
            // A count of 0 gives "0 Codes" and no arrow, 1 gives "1 Code", and 3 gives "3 Codes"
            // with the arrow.
            var count = tans.Count(t => t.TanType == tanType);
            return new TanOverview
            {
                NavImage = image,
                NavTitle = title,
                NavSubtitle = count == 1 ? "1 Code" : count + " Codes",
                TanType = tanType,
                ShowMoreArrow = count > 0
            };
        }

        /// <summary>
        /// Opens the list of the row's kind inside the tab.
        /// </summary>
        private void ListViewItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Any row opens its list, even one whose count is zero. The cast needs this activity
            // to run as a child of a TabGroupActivity.
            var item = _adapter.GetItemAtPosition(e.Position);
            ((TabGroupActivity)Parent).StartChildActivity("CodesActivity",
                new Intent(this, typeof(CodesActivity)).PutExtra("TanType", (int)item.TanType));
        }

        private void DeleteAll()
        {
            new AlertDialog.Builder(this)
                .SetTitle(GetString(Resource.String.Loeschen))
                .SetMessage(GetString(Resource.String.Alle_lokal_gespeicherten_Daten_werden_geloescht))
                .SetPositiveButton(GetString(Resource.String.Ja), (s, args) =>
                {
                    // Clears every stored code of every kind, then the rows are rebuilt to show
                    // zero counts.
                    PrisaRelApplication.ScannedTans.DeleteList();
                    ShowData();
                })
                .SetNegativeButton(GetString(Resource.String.Nein), (s, args) => { })
                .Show();
        }

        private void SendCodes()
        {
            // The connection is checked before asking, so offline no progress dialog is started.
            if (!PrisaRelApplication.DeviceIsOnline(this))
            {
                new AlertDialog.Builder(this)
                    .SetTitle(GetString(Resource.String.Fehler))
                    .SetMessage(GetString(Resource.String.Codes_koennen_nicht_uebermittelt_werdennBitte_pruefen_Sie_Ihre_Internetverbindung))
                    .SetPositiveButton(GetString(Resource.String.alertDialogOk), (s, args) => { })
                    .Show();
                return;
            }

            new AlertDialog.Builder(this)
                .SetTitle(GetString(Resource.String.Codes_an_zenratia_uebermitteln))
                .SetMessage(GetString(Resource.String.Wollen_Sie_die_erfassten_Codes_an_zenratia_uebermitteln))
                .SetPositiveButton(GetString(Resource.String.Ja), (s, args) =>
                {
                    // Snapshot of the codes captured at confirmation time; SendCode indexes into
                    // this list, not the live one.
                    var tans = PrisaRelApplication.ScannedTans.TanList.Where(t => t.TanType == Tan.TanTypes.Scanned).ToList();
                    // Max is the number of codes, and Progress doubles as the index of the next
                    // code to send.
                    var dialog = new ProgressDialog(this) { Max = tans.Count };
                    // Not cancelable, so the dialog stays until the close button added at the end.
                    dialog.SetCancelable(false);
                    dialog.SetTitle(GetString(Resource.String.Codes_uebermitteln));
                    dialog.SetMessage(GetString(Resource.String.Ihre_erfassten_Codes_werden_an_zenratia_uebermittelt));
                    dialog.Show();
                    SendCode(tans, dialog);
                })
                .SetNegativeButton(GetString(Resource.String.Nein), (s, args) => { })
                .Show();
        }

        /// <summary>
        /// Redeems the codes one after the other; each answer is stored with the code, and a
        /// failed call leaves the code captured.
        /// </summary>
        private void SendCode(List<Tan> tans, ProgressDialog dialog)
        {
            // Ends when every code has had an answer, e.g. with 3 codes after Progress reaches 3.
            // With an empty snapshot it ends at once.
            if (dialog.Progress >= tans.Count)
            {
                // Only this button closes the dialog, and closing it rebuilds the overview with
                // the new counts.
                dialog.SetButton(GetString(Resource.String.schliessen), (s, args) =>
                {
                    dialog.Dismiss();
                    ShowData();
                });
                return;
            }

            var tan = tans[dialog.Progress];
            // The next call starts only from this callback, so at most one request is open at a
            // time. The answer is moved to the UI thread before it touches the dialog or the list.
            PrisaRelApplication.ZenratiaService.RedeemTan((result, ex) => RunOnUiThread(() =>
            {
                if (result != null)
                    PrisaRelApplication.ScannedTans.UpdateTanStatus(tan, result.Status);

                // Progress advances whether or not the call succeeded, so one failure does not
                // stop the remaining codes.
                dialog.Progress++;
                SendCode(tans, dialog);
            }), tan.Id);
        }
    }
}
