/*
 * Colour-named posting categories; YELLOW is declared first, so it is the default.
 */
namespace PrisaRel.ZenratiaService.Models
{
    public enum PostingType
    {
        YELLOW,
        GREEN,
        RED,
        GREY,
        BLACK
    }
}
