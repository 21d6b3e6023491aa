/*
 * Plain holder pairing a display name and an intent name with an Intent.
 */
using Android.Content;

namespace PrisaRel.Models
{
    class AppInfoOverview
    {
        public string Name { get; set; }
        public string IntentName { get; set; }
        public Intent Intent { get; set; }
    }
}
