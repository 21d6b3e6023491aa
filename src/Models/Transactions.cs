/*
 * Holds a list of transactions and the time it was last set, saved to a file named
 * transactions.xml in the personal folder. The constructor loads saved state when that file
 * exists. SetTransactions replaces the list, stamps the current time and hands the whole object to
 * Storage.Write. DeleteStoredTransactions removes only the file and leaves the values in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;

using PrisaRel.Classes;
using PrisaRel.ZenratiaService.Models;

namespace PrisaRel.Models
{
    public class Transactions
    {
        const string FileName = "transactions.xml";

        public List<Transaction> TransactionList { get; set; }
        public DateTime LastUpdate { get; set; }
        
        public Transactions()
        {
            var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var fileName = System.IO.Path.Combine(path, FileName);

            // With no file, or when the read yields null, TransactionList stays null and
            // LastUpdate is DateTime.MinValue, which is also the default of DateTime.
            if (!System.IO.File.Exists(fileName))
            {
                return;
            }

            var transactions = Storage.Read<Transactions>(FileName);
            if (transactions != null)
            {
                TransactionList = transactions.TransactionList;
                LastUpdate = transactions.LastUpdate;
                return;
            }

            TransactionList = null;
            LastUpdate = DateTime.MinValue;
        }

        public void SetTransactions(List<Transaction> transactions)
        {
            TransactionList = transactions;
            LastUpdate = DateTime.Now;

            Storage.Write<Transactions>(this, FileName);
        }

        public void DeleteStoredTransactions()
        {
            var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var fileName = System.IO.Path.Combine(path, FileName);
            if (System.IO.File.Exists(fileName))
            {
                System.IO.File.Delete(fileName);
            }
        }
    }
}
