/*
 * Fills a fixed legal-notice screen. OnCreate inflates the layout and writes a heading and a body
 * into a pair of text views for each section, with every string hard-coded rather than read from
 * resources. OnResume works like the other info screens: it clears the main activity's action bar
 * and sets a title. These screens run as children of a tab group and share that one action bar.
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
    public class Imprint : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // This has to come before SetContentView, or Android rejects the window feature.
            RequestWindowFeature(WindowFeatures.NoTitle);
            
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Imprint);

            // None of these lookups is null-checked, so every id below must exist in the Imprint
            // layout, or OnCreate throws a NullReferenceException.
            FindViewById<TextView>(Resource.Id.Imprint_Address_Name).Text = "Adresse";
            // string.Concat with "\n" pieces puts each part on its own line inside one multi-line
            // text view.
            FindViewById<TextView>(Resource.Id.Imprint_Address_Data).Text = string.Concat("zenratia GmbH", "\n", "Musterstraße 1", "\n", "D-12345 Musterstadt");
            FindViewById<TextView>(Resource.Id.Imprint_Partners_Name).Text = "Gesellschafter";
            FindViewById<TextView>(Resource.Id.Imprint_Partners_Data).Text = "zenratia GmbH";
            FindViewById<TextView>(Resource.Id.Imprint_Directors_Name).Text = "Geschäftsführer";
            FindViewById<TextView>(Resource.Id.Imprint_Directors_Data).Text = string.Concat("Max Mustermann", "\n", "Erika Musterfrau");
            FindViewById<TextView>(Resource.Id.Imprint_TradeRegister_Name).Text = "Handelsregister";
            FindViewById<TextView>(Resource.Id.Imprint_TradeRegister_Data).Text = string.Concat("HRB 000000", "\n", "Amtsgericht Musterstadt");
            FindViewById<TextView>(Resource.Id.Imprint_SalesTaxIdentificationNumber_Name).Text = "Umsatzsteueridentifikationsnummer";
            FindViewById<TextView>(Resource.Id.Imprint_SalesTaxIdentificationNumber_Data).Text = "DE 000000000";
            FindViewById<TextView>(Resource.Id.Imprint_Copyright_Name).Text = "Urheberrecht";
            // The whole body is one string, and the piece after the final newline shows as a
            // separate last line beneath it.
            FindViewById<TextView>(Resource.Id.Imprint_Copyright_Data).Text = string.Concat("© zenratia GmbH, 2014. Alle Rechte vorbehalten. Alle Inhalte (Texte, Bilder, Grafiken, Ton-, Video- und Animationsdateien sowie deren Anordnung u.a.) auf der zenratia Website der zenratia GmbH unterliegen dem Schutz des Urheberrechts und anderer Schutzgesetze. Der Rechtsschutz gilt auch gegenüber Datenbanken und ähnlichen Einrichtungen. Die Inhalte sind nur für den bestimmungsgemäßen Abruf im Internet frei nutzbar. Die Inhalte dieser Website dürfen außerhalb der Grenzen des Urheberrechts ohne schriftliche Genehmigung der zenratia GmbH nicht in irgendeiner Form vervielfältigt, verbreitet, verändert oder Dritten zugänglich gemacht werden. Einige Bereiche der zenratia Website der zenratia GmbH enthalten außerdem Bilder, die dem Copyright Dritter unterliegen. Soweit nicht anders angegeben, sind alle Markenzeichen auf der zenratia Website der zenratia GmbH markenrechtlich geschützt.", "\n", "(Aktueller Stand: August 2013)");
            FindViewById<TextView>(Resource.Id.Imprint_Guarantee_Name).Text = "Gewährleistung";
            FindViewById<TextView>(Resource.Id.Imprint_Guarantee_Data).Text = string.Concat("Alle Angaben dieses Internetangebotes wurden sorgfältig geprüft. Wir bemühen uns, dieses Informationsangebot stetig zu erweitern und zu aktualisieren. Eine Garantie für die Vollständigkeit, Richtigkeit und letzte Aktualität kann jedoch nicht übernommen werden. Die zenratia GmbH stellt diese Informationen ohne jegliche Zusicherung oder Gewährleistung jedweder Art, sei sie ausdrücklich oder stillschweigend, zur Verfügung. Die zenratia GmbH schließt jegliche Haftung für Schäden, die direkt oder indirekt aus der Benutzung der zenratia Website entstehen, aus, soweit diese nicht auf Vorsatz oder grober Fahrlässigkeit der zenratia GmbH beruhen.", "\n", "(Aktueller Stand: August 2013)");
        }

        protected override void OnResume()
        {
            base.OnResume();

            // This runs on every resume, not only after create, so the title is set again when the
            // user comes back to this child screen from another one.
            PrisaRelApplication.ClearActionBar();
            PrisaRelApplication.MainActivity.ActionBar.SetTitle("Impressum");
        }
    }
}
