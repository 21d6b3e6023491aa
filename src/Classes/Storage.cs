/*
 * Saves and loads objects as XML files in the app's documents folder, using XmlSerializer for the
 * given type T. Both methods swallow every exception. Write reports failure by returning false,
 * and Read returns default(T), which is null for reference types, so callers must check the
 * result.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PrisaRel.Classes
{
    public class Storage
    {
        public static bool Write<T>(T obj, string fileName)
        {
            var settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "\t"
            };

            try
            {
                var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                var filePath = Path.Combine(path, fileName);

                // FileMode.Create truncates an existing file, so each write replaces the old
                // contents completely.
                using (var f = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                using (var writer = new StreamWriter(f))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    using (var w = XmlWriter.Create(writer, settings))
                        serializer.Serialize(w, obj);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static T Read<T>(string fileName)
        {
            try
            {
                var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                var filePath = Path.Combine(path, fileName);

                // OpenOrCreate makes an empty file when none exists. Deserializing an empty file
                // throws, so a first read ends in the catch and returns default(T).
                using (var f = File.Open(filePath, FileMode.OpenOrCreate))
                using (var reader = new StreamReader(f))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    return (T)serializer.Deserialize(reader);
                }
            }
            catch
            {
                return default(T);
            }
        }
    }
}
