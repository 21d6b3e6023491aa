/*
 * Holds one transaction: an id, a date, partner and promotion aliases, an integer amount and a
 * posting type.
 */
using System;

namespace PrisaRel.ZenratiaService.Models
{
    public class Transaction
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public string PartnerAlias { get; set; }
        public string PromotionAlias { get; set; }
        public int ZenratiaAmount { get; set; }
        public PostingType PostingType { get; set; }
    }
}
