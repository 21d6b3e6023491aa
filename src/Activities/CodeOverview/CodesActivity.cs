/*
 * Lists the stored codes of one kind, read from the intent's "TanType" extra that
 * CodeOverviewActivity puts there. Each resume sets the title and delete action on the shared
 * action bar and refilters PrisaRelApplication.ScannedTans. A row click asks before deleting that
 * code; faulty codes also offer a report. A report goes to the service with an optional comment,
 * and only an "OK" answer marks the code as mailed.
 */
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using PrisaRel.Activities.CodeOverview.Adapters;
using PrisaRel.Models;
using PrisaRel.Utils.CustomComponents.ActionBar;

namespace PrisaRel.Activities.CodeOverview
{
    /// <summary>
    /// The codes of one kind (the TanType in the intent): delete one or all, report a faulty one.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class CodesActivity : Activity
    {
        private Tan.TanTypes _tanType;
        private ListView _listView;
        private TanListAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.List);

            // The extra arrives as an int and is cast back to the enum; without it, the default 0
            // is used.
            _tanType = (Tan.TanTypes)Intent.GetIntExtra("TanType", 0);
            _listView = FindViewById<ListView>(Resource.Id.List_ListView);
            _listView.ItemClick += ListViewItemClick;
        }

        protected override void OnResume()
        {
            base.OnResume();

            PrisaRelApplication.ClearActionBar();
            // The title follows the kind, so it must be set after _tanType is read in OnCreate.
            PrisaRelApplication.MainActivity.ActionBar.SetTitle(GetTitle(_tanType));
            PrisaRelApplication.MainActivity.ActionBar.AddAction(new ActionBarAction(this, Resource.Drawable.icon_codes_clear, DeleteList));

            ShowData();
        }

        private string GetTitle(Tan.TanTypes tanType)
        {
            switch (tanType)
            {
                case Tan.TanTypes.Send:
                    return "Gesendete Codes";
                case Tan.TanTypes.Error:
                    return GetString(Resource.String.Fehlerhafte_Codes);
                case Tan.TanTypes.Reported:
                    return GetString(Resource.String.Gemeldete_Codes);
                default:
                    // Captured codes and any unlisted value fall to the captured title.
                    return GetString(Resource.String.Erfasste_Codes);
            }
        }

        private void ShowData()
        {
            // A new adapter over a fresh filter each time, so deletes and status changes show at
            // once.
            _adapter = new TanListAdapter(this, PrisaRelApplication.ScannedTans.TanList.Where(t => t.TanType == _tanType).ToList());
            _listView.Adapter = _adapter;
        }

        private void DeleteList()
        {
            // Sent codes get their own title and question; every other kind uses the generic ones.
            var sent = _tanType == Tan.TanTypes.Send;
            new AlertDialog.Builder(this)
                .SetTitle(GetString(sent ? Resource.String.Uebermittelte_Codes_loeschen : Resource.String.Loeschen))
                .SetMessage(sent ? GetString(Resource.String.Wollen_Sie_alle_uebermittelten_Codes_in_der_Liste_loeschen) : "Wollen Sie alle Codes in der Liste löschen?")
                .SetPositiveButton(GetString(Resource.String.Ja), (s, args) =>
                {
                    // Only codes of this screen's kind are passed for deletion, and the list is
                    // refiltered after.
                    PrisaRelApplication.ScannedTans.DeleteList(_tanType);
                    ShowData();
                })
                .SetNegativeButton(GetString(Resource.String.Nein), (s, args) => { })
                .Show();
        }

        /// <summary>
        /// A code is deleted after asking; a faulty one can also be reported.
        /// </summary>
        private void ListViewItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var tan = _adapter.GetItemAtPosition(e.Position);

            var builder = new AlertDialog.Builder(this)
                .SetTitle(tan.Id)
                .SetMessage(GetString(Resource.String.Wollen_Sie_diesen_Code_loeschen))
                .SetPositiveButton(GetString(Resource.String.Loeschen), (s, args) =>
                {
                    // Deletes by TanId, while the dialog title shows the code's Id.
                    PrisaRelApplication.ScannedTans.Delete(tan.TanId);
                    ShowData();
                })
                .SetNegativeButton(GetString(Resource.String.Abbrechen), (s, args) => { });
            // The report button is added only for faulty codes.
            if (tan.TanType == Tan.TanTypes.Error)
                builder.SetNeutralButton(GetString(Resource.String.Code_melden), (s, args) => ReportCode(tan));
            builder.Show();
        }

        private void ReportCode(Tan tan)
        {
            // The comment may stay empty; its text is sent as it is.
            var comment = new EditText(this) { Hint = GetString(Resource.String.Ihre_Anmerkung_optional) };

            new AlertDialog.Builder(this)
                .SetTitle(GetString(Resource.String.Melde_Code))
                .SetView(comment)
                .SetPositiveButton(GetString(Resource.String.Senden), (s, args) =>
                    PrisaRelApplication.ZenratiaService.ContactTan((result, ex) => RunOnUiThread(() =>
                    {
                        // Only the exact answer "OK" counts as success; any other answer, null
                        // included, shows the error dialog.
                        if (result == "OK")
                        {
                            // The list is refiltered after the mail status is stored, so the row
                            // shows the stored state.
                            PrisaRelApplication.ScannedTans.SetTanMailStatus(tan);
                            ShowData();
                            return;
                        }

                        new AlertDialog.Builder(this)
                            .SetTitle(GetString(Resource.String.Fehler))
                            .SetMessage(GetString(Resource.String.Code_konnte_nicht_gemeldet_werden_Bitte_pruefen_Sie_Ihre_Internetverbindung))
                            .SetPositiveButton(GetString(Resource.String.alertDialogOk), (s1, args1) => { })
                            .Show();
                    }), tan.Id, comment.Text))
                .SetNegativeButton(GetString(Resource.String.Abbrechen), (s, args) => { })
                .Show();
        }
    }
}
