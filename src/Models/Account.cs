/*
 * Persists the logged-in account as an XML file in the documents folder, adding a password to the
 * service account fields. The constructor restores a saved file, SetAccount replaces the fields
 * and writes them back, and DeleteStoredAccount removes the file without touching the in-memory
 * object. LoaderActivity treats a MemberId above zero as logged in.
 */
using System;
using System.IO;

using PrisaRel.Classes;
using PrisaRel.ZenratiaService.Models;

namespace PrisaRel.Models
{
    /// <summary>
    /// The running authorised account, stored in the storage
    /// </summary>
    // The service model of the same name is its base; XmlSerializer needs the two told apart.
    [System.Xml.Serialization.XmlType("StoredAccount")]
    public class Account : ZenratiaService.Models.Account
    {
        // the account storage
        private const string FileName = "account.xml";

        // account stuff
        public string Password { get; set; }
        

        /// <summary>
        /// With no file, the fields keep their defaults, so MemberId stays 0. A saved account is
        /// restored only if it has both a username and a password; otherwise every field except
        /// Username is cleared, which also gives MemberId 0.
        /// </summary>
        public Account()
        {
            // get the account from storage
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string filename = Path.Combine(folder, FileName);

            if (File.Exists(filename))
            {
                Account account = Storage.Read<Account>(FileName);
                if (account != null && !String.IsNullOrEmpty(account.Username) && !String.IsNullOrEmpty(account.Password))
                {
                    this.MemberId = account.MemberId;
                    this.Email = account.Email;
                    this.Username = account.Username;
                    this.Gender = account.Gender;
                    this.FirstName = account.FirstName;
                    this.LastName = account.LastName;
                    this.LanguageCode = account.LanguageCode;
                    this.Password = account.Password;
                }
                else
                {
                    this.MemberId = 0;
                    this.Email = null;
                    this.Gender = Gender.Unknown;
                    this.FirstName = null;
                    this.LastName = null;
                    this.LanguageCode = null;
                    this.Password = null;
                }
            }
        }

        /// <summary>
        /// Sets a new account
        /// </summary>
        /// <param name="account">The logged in account</param>
        /// <param name="password">The decrypted password</param>
        public void SetAccount(ZenratiaService.Models.Account account, string password)
        {
            // A null account clears every field, so the file written below holds an account with
            // no username, which the constructor will not restore.
            if (account != null)
            {
                this.MemberId = account.MemberId;
                this.Email = account.Email;
                this.Username = account.Username;
                this.Gender = account.Gender;
                this.FirstName = account.FirstName;
                this.LastName = account.LastName;
                this.LanguageCode = account.LanguageCode;
                this.Password = password;
            }
            else
            {
                this.MemberId = 0;
                this.Email = null;
                this.Username = null;
                this.Gender = Gender.Unknown;
                this.FirstName = null;
                this.LastName = null;
                this.LanguageCode = null;
                this.Password = null;
            }

            // store the account
            Storage.Write(this, FileName);
        }

        /// <summary>
        /// Only the file is deleted; the current fields stay as they are until SetAccount or a new
        /// instance replaces them.
        /// </summary>
        public void DeleteStoredAccount()
        {
            // delete the account from storage
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            var filename = Path.Combine(folder, FileName);
            if (File.Exists(filename))
                File.Delete(filename);
        }
    }
}
