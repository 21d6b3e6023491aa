/*
 * Plain holder for an icon resource id, a name and a description.
 */
namespace PrisaRel.Models
{
    class InfoOverview
    {
        public int Icon { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
