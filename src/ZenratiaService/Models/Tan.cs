/*
 * Tan code Id and its status, which UpdateTanStatus maps onto a local TanType.
 */
namespace PrisaRel.ZenratiaService.Models
{
    public class Tan
    {
        public string Id { get; set; }
        public TanStatus Status { get; set; }

        public enum TanStatus
        {
            UNKNOWN = 0,
            SUCCESS = 1,
            NOT_FOUND = 2,
            REDEEMED_SELF = 3,
            REDEEMED_OTHER = 4,
        }
    }
}
