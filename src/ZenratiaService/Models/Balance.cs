/*
 * Miles balance as returned by the service, with an expiry date.
 */
using System;

namespace PrisaRel.ZenratiaService.Models
{
    public class Balance
    {
        public int AvailableMiles { get; set; }
        public int PreliminaryMiles { get; set; }
        public int ExpiringMiles { get; set; }
        public DateTime ExpiryDate { get; set; }
    }
}
