/*
 * Persists the miles balance from the service as an XML file in the documents folder, adding the
 * time of the last refresh. The constructor restores a saved file, SetBalance copies a fresh
 * balance and writes it, and DeleteStoredBalance removes the file while keeping the loaded values.
 */
using System;
using System.IO;

using PrisaRel.Classes;

namespace PrisaRel.Models
{
    /// <summary>
    /// The running account balance, stored in the storage
    /// </summary>
    // The service model of the same name is its base; XmlSerializer needs the two told apart.
    [System.Xml.Serialization.XmlType("StoredBalance")]
    public class Balance : ZenratiaService.Models.Balance
    {
        // the balance storage
        private const string FileName = "balance.xml";

        public DateTime LastUpdate { get; set; }

        public Balance()
        {
            // get the balance from storage
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string filename = Path.Combine(folder, FileName);

            // Without a file every value stays at its default; a file that reads back as null
            // gives zero miles and DateTime.MinValue for both dates.
            if (File.Exists(filename))
            {
                Balance balance = Storage.Read<Balance>(FileName);
                if (balance != null)
                {
                    this.AvailableMiles = balance.AvailableMiles;
                    this.PreliminaryMiles = balance.PreliminaryMiles;
                    this.ExpiringMiles = balance.ExpiringMiles;
                    this.ExpiryDate = balance.ExpiryDate;
                    this.LastUpdate = balance.LastUpdate;
                }
                else
                {
                    this.AvailableMiles = 0;
                    this.PreliminaryMiles = 0;
                    this.ExpiringMiles = 0;
                    this.ExpiryDate = DateTime.MinValue;
                    this.LastUpdate = DateTime.MinValue;
                }
            }
        }

        public void SetBalance(ZenratiaService.Models.Balance balance)
        {
            if (balance != null)
            {
                this.AvailableMiles = balance.AvailableMiles;
                this.PreliminaryMiles = balance.PreliminaryMiles;
                this.ExpiringMiles = balance.ExpiringMiles;
                this.ExpiryDate = balance.ExpiryDate;
                // LastUpdate is stamped with the local time here rather than taken from the
                // service, so it records when this device last received a balance.
                this.LastUpdate = DateTime.Now;
            }
            else
            {
                // A null balance resets everything to zero and MinValue and still writes the file,
                // so the stored copy is cleared as well.
                this.AvailableMiles = 0;
                this.PreliminaryMiles = 0;
                this.ExpiringMiles = 0;
                this.ExpiryDate = DateTime.MinValue;
                this.LastUpdate = DateTime.MinValue;
            }

            // store the balance
            Storage.Write(this, FileName);
        }

        public void DeleteStoredBalance()
        {
            // delete the balance from storage
            var folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            var filename = Path.Combine(folder, FileName);
            if (File.Exists(filename))
                File.Delete(filename);
        }
    }
}
