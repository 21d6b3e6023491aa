/*
 * Keeps the list of scanned Tans, newest scan first, and writes the whole list to an XML file in
 * the documents folder after each change. Entries are added by Id but updated and deleted by the
 * generated TanId, so later changes need a Tan taken from TanList. Status updates and mail marking
 * move an entry's TanType from Scanned to Send, Error or Reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using PrisaRel.Classes;
using PrisaRel.ZenratiaService.Models;

namespace PrisaRel.Models
{
    public class ScannedTans
    {
        // the scanned tans storage
        private const string FileName = "tans.xml";

        // the running list of tans
        private List<Tan> _tanList;

        public ScannedTans()
        {
            _tanList = new List<Tan>();

            // get the scanned tans from storage
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string filename = Path.Combine(folder, FileName);

            if (File.Exists(filename))
            {
                // A file that reads back as null or empty is replaced by a new empty list, so
                // _tanList is never null after construction.
                _tanList = Storage.Read<List<Tan>>(FileName);
                if (_tanList != null && _tanList.Any())
                    _tanList = _tanList.OrderByDescending(t => t.ScanTime).ToList();
                else
                    _tanList = new List<Tan>();
            }
        }

        public List<Tan> TanList { get { return _tanList; } }

        public bool Add(string id, DateTime scanDate)
        {
            return Add(new Tan{ Id = id, ScanTime = scanDate });
        }

        public bool UpdateTanStatus(Tan tan, Tan.TanStatus status)
        {
            var theTan = TanList.FirstOrDefault(t => t.TanId.Equals(tan.TanId));
            if (theTan != null)
            {
                theTan.SubmitTime = DateTime.Now;
                theTan.Status = status;
                // UNKNOWN leaves TanType unchanged, though SubmitTime and Status are still updated
                // and saved.
                switch (status)
                {
                    case Tan.TanStatus.SUCCESS:
                        theTan.TanType = Tan.TanTypes.Send;
                        break;

                    case Tan.TanStatus.NOT_FOUND:
                    case Tan.TanStatus.REDEEMED_SELF:
                    case Tan.TanStatus.REDEEMED_OTHER:
                        theTan.TanType = Tan.TanTypes.Error;
                        break;
                }

                Storage.Write(_tanList, FileName);

                return true;
            }

            return false;
        }

        public bool SetTanMailStatus(Tan tan)
        {
            var theTan = TanList.FirstOrDefault(t => t.TanId.Equals(tan.TanId));
            if (theTan != null)
            {
                theTan.TanType = Tan.TanTypes.Reported;
                theTan.MailTime = DateTime.Now;

                Storage.Write(_tanList, FileName);

                return true;
            }

            return false;
        }

        /// <summary>
        /// A Tan is refused only while another entry with the same Id is still Scanned; once that
        /// entry becomes Send, Error or Reported, the same Id can be added again. A new entry gets
        /// a fresh GUID TanId and status UNKNOWN, and the list is re-sorted by ScanTime before
        /// saving.
        /// </summary>
        public bool Add(Tan tan)
        {
            // check if tan exist
            var theTan = _tanList.FirstOrDefault(t => t.Id == tan.Id && t.TanType == Tan.TanTypes.Scanned);
            if (theTan == null)
            {
                tan.TanType = Tan.TanTypes.Scanned;
                tan.Status = Tan.TanStatus.UNKNOWN;
                tan.TanId = Guid.NewGuid().ToString();

                _tanList.Add(tan);
                _tanList = _tanList.OrderByDescending(t => t.ScanTime).ToList();

                Storage.Write(_tanList, FileName);

                return true;
            }

            return false;
        }

        public bool Delete(string id)
        {
            // check if tan exist
            var theTan = _tanList.FirstOrDefault(t => t.TanId == id);
            if (theTan != null)
            {
                // The file is written only if the removal succeeds, but true is returned as soon
                // as a match was found.
                if(_tanList.Remove(theTan))
                    Storage.Write(_tanList, FileName);
 
                return true;
            }

            return false;
        }

        public bool DeleteList()
        {
            try
            {
                // The ids are copied first because Delete removes items from _tanList, and
                // removing while enumerating the list would throw; each Delete writes the file
                // again.
                var tans = _tanList.Select(t => t.TanId).ToList();
                foreach (var tan in tans)
                    Delete(tan);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool DeleteList(Tan.TanTypes tanType)
        {
            try
            {
                var tans = _tanList.Where(t => t.TanType == tanType).Select(t => t.TanId).ToList();
                foreach (var tan in tans)
                    Delete(tan);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Only the file is deleted; TanList keeps its entries until a new instance is constructed.
        /// </summary>
        public void DeleteStoredTans()
        {
            // delete the scanned tans from storage
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string filename = Path.Combine(folder, FileName);

            if (File.Exists(filename))
                File.Delete(filename);
        }
    }
}
