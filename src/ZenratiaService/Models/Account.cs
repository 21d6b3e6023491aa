/*
 * Account fields as exchanged with the service; the stored Account subclass adds a password and
 * file persistence.
 */
namespace PrisaRel.ZenratiaService.Models
{
    public class Account
    {
        public int MemberId { get; set; }
        public string Email { get; set; }
        public string Username { get; set; }
        public Gender Gender { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string LanguageCode { get; set; }
    }
}
