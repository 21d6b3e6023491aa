/*
 * Gender values; Unknown is declared first, so it is the enum's default.
 */
namespace PrisaRel.ZenratiaService.Models
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
