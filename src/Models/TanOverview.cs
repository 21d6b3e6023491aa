/*
 * Holder for one list row: an image, a title, a subtitle, a TanType and an arrow flag.
 */
namespace PrisaRel.Models
{
    class TanOverview
    {
        public int NavImage { get; set; }
        public string NavTitle { get; set; }
        public string NavSubtitle { get; set; }
        public Tan.TanTypes TanType { get; set; }
        public bool ShowMoreArrow { get; set; }
    }
}
