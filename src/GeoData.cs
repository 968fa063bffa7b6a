/*
 * Stores a snapshot of cities, countries and time zones with a generation timestamp as XML,
 * optionally deflate-compressed through Ionic.Zlib. Save serializes the whole object in one pass
 * and Load rebuilds it, so both calls must use the same compress setting. City and Country declare
 * no properties, so their entries serialize as empty elements.
 */
using Ionic.Zlib;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace WoDalmanac.Data
{
    [XmlType(Namespace = "http://schemas.example/WoD/Almanac/GeoData")]
    public class GeoData
    {
        public DateTime GenerationDate { get; set; }
        public City[] Cities { get; set; }
        public Country[] Countries { get; set; }
        public TimeZone[] TimeZones { get; set; }

        public void Save(string filename, bool compress = true)
        {
            // FileMode.Create overwrites any existing file at this path.
            using (FileStream file = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                Stream stream = null;
                try
                {
                    if (compress)
                    {
                        stream = new DeflateStream(file, CompressionMode.Compress, CompressionLevel.BestCompression);
                    }
                    else
                    {
                        stream = file;
                    }

                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = false;

                    // The writer is disposed inside the try so its buffered XML reaches the
                    // deflate stream before that stream is finished in the finally block.
                    using (XmlWriter writer = XmlWriter.Create(stream, settings))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(GeoData));
                        serializer.Serialize(writer, this);
                    }
                }
                finally
                {
                    // When compress is false the stream is the file itself, which the outer using
                    // already disposes.
                    if ((compress) && (stream != null))
                        stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns null when the file is absent. Expects deflate-compressed input unless compress
        /// is false, as for a file saved with compress set to false.
        /// </summary>
        public static GeoData Load(string filename, bool compress = true)
        {
            if (!File.Exists(filename))
                return null;

            using (FileStream file = new FileStream(filename, FileMode.Open))
            using (Stream stream = compress ? new DeflateStream(file, CompressionMode.Decompress) : file)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(GeoData));
                return (GeoData)serializer.Deserialize(stream);
            }
        }
    }

    public class City
    {
    }

    public class Country
    {
    }

    public class TimeZone
    {
        public string Name { get; set; }
        public decimal GMTOffsetJan1 { get; set; }
        public decimal GMTOffsetJul1 { get; set; }
    }
}
