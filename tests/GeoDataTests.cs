/*
 * Round-trip tests for GeoData. A shared sample with fractional and negative offsets is saved to a
 * temp file, loaded back and compared. This runs once with the default Save and Load and once with
 * the false flag, and a third test checks that loading a path that does not exist gives null.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace WoDalmanac.Data.Tests
{
    public class GeoDataTests
    {
        private static GeoData Sample()
        {
            GeoData data = new GeoData();
            data.GenerationDate = new DateTime(2026, 12, 13, 10, 30, 0);
            data.Cities = new City[] { new City(), new City() };
            data.Countries = new Country[] { new Country() };
            data.TimeZones = new TimeZone[]
            {
                new TimeZone { Name = "Asia/Kolkata", GMTOffsetJan1 = 5.5m, GMTOffsetJul1 = 5.5m },
                new TimeZone { Name = "America/St_Johns", GMTOffsetJan1 = -3.5m, GMTOffsetJul1 = -2.5m }
            };
            return data;
        }

        /// <summary>
        /// Cities and countries are compared only by count, while time zones are compared in order
        /// by name and both offsets.
        /// </summary>
        private static void AssertSame(GeoData expected, GeoData actual)
        {
            Assert.Equal(expected.GenerationDate, actual.GenerationDate);
            Assert.Equal(expected.Cities.Length, actual.Cities.Length);
            Assert.Equal(expected.Countries.Length, actual.Countries.Length);
            Assert.Equal(expected.TimeZones.Length, actual.TimeZones.Length);
            for (int i = 0; i < expected.TimeZones.Length; i++)
            {
                Assert.Equal(expected.TimeZones[i].Name, actual.TimeZones[i].Name);
                Assert.Equal(expected.TimeZones[i].GMTOffsetJan1, actual.TimeZones[i].GMTOffsetJan1);
                Assert.Equal(expected.TimeZones[i].GMTOffsetJul1, actual.TimeZones[i].GMTOffsetJul1);
            }
        }

        [Fact]
        public void CompressedFileLoadsBack()
        {
            string file = Path.GetTempFileName();
            GeoData data = Sample();
            data.Save(file);

            // The zone name must not be readable as UTF-8 in the default output, which shows that
            // format is not plain text.
            Assert.DoesNotContain("Asia/Kolkata", Encoding.UTF8.GetString(File.ReadAllBytes(file)));
            AssertSame(data, GeoData.Load(file));
            File.Delete(file);
        }

        [Fact]
        public void PlainFileLoadsBack()
        {
            string file = Path.GetTempFileName();
            GeoData data = Sample();
            data.Save(file, false);

            // With false the name appears as plain text, and Load must get the same false flag.
            Assert.Contains("Asia/Kolkata", File.ReadAllText(file));
            AssertSame(data, GeoData.Load(file, false));
            File.Delete(file);
        }

        [Fact]
        public void AbsentFileLoadsNull()
        {
            // A fresh GUID name in the temp folder gives a path that almost surely does not exist.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            Assert.Null(GeoData.Load(file));
        }
    }
}
