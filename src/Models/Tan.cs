/*
 * Stored Tan with scan, submit and mail times, a local TanType and a generated TanId, plus a
 * parser for scanned codes.
 */
using System;
using System.Text.RegularExpressions;

namespace PrisaRel.Models
{
    // The service model of the same name is its base; XmlSerializer needs the two told apart.
    [System.Xml.Serialization.XmlType("StoredTan")]
    public class Tan : ZenratiaService.Models.Tan
    {
        public enum TanTypes
        {
            Scanned = 0,
            Send = 1,
            Error = 2,
            Reported = 3,
        }

        public DateTime ScanTime { get; set; }
        public DateTime MailTime { get; set; }
        public DateTime SubmitTime { get; set; }
        public TanTypes TanType { get; set; }

        public string TanId { get; set; }

        /// <summary>
        /// Takes the text after the first "?tan=" marker if there is one, then accepts it only if
        /// it is 14 letters or digits, in any case. For example, "prefix?tan=ab12cd34ef56gh" gives
        /// the Id AB12CD34EF56GH; any other input returns null.
        /// </summary>
        public static Tan IsTan(string code)
        {
            if (code.Contains("?tan="))
            {
                var split = code.Split(new[] {"?tan="}, 2, StringSplitOptions.None);
                if (split.Length == 2)
                    code = split[1];
            }

            var regex = new Regex(@"^[A-Z0-9]{14}$");
            if (!regex.IsMatch(code.ToUpper())) 
                return null;

            return new Tan { Id = code.ToUpper(), ScanTime = DateTime.Now};
        }
    }
}
