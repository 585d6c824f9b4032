using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Threading;

namespace EVVETIA.GEN.Tools
{
    /// <summary>
    /// Turns a DataTable into compressed bytes (its XML with schema, gzipped) and back into a plain
    /// DataTable with the same columns and rows.
    /// </summary>
    public static class MURemoteSerialization
    {
        public static byte[] SerializeBytes(Type type, object value)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    ((DataTable)value).WriteXml(zip, XmlWriteMode.WriteSchema);
                }
                return ms.ToArray();
            }
        }

        public static object Deserialize(Type type, byte[] data)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                DataTable table = new DataTable();
                table.ReadXml(zip);
                return table;
            }
        }

        /// <summary>
        /// As Deserialize, but gives up with a TimeoutException when it takes longer than timeout.
        /// </summary>
        public static object Deserialize(Type type, byte[] data, TimeSpan timeout)
        {
            object value = null;
            Exception error = null;
            Thread worker = new Thread(() =>
            {
                try { value = Deserialize(type, data); }
                catch (Exception e) { error = e; }
            });
            worker.IsBackground = true;
            worker.Start();
            if (!worker.Join(timeout))
                throw new TimeoutException("Deserialize took longer than " + timeout);
            if (error != null)
                throw error;
            return value;
        }
    }
}
