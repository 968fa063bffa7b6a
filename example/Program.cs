/*
 * Builds a small GeoData with one empty city, one empty country and two time zones. It saves it to
 * the path in the first command-line argument, then loads that file back and prints the generation
 * date, the counts and each zone's two offsets.
 */
using System;

namespace WoDalmanac.Data.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            GeoData data = new GeoData();
            data.GenerationDate = DateTime.Now;
            data.Cities = new City[] { new City() };
            data.Countries = new Country[] { new Country() };
            // The m suffix makes these offsets decimal, so a fractional value such as 5.5 is kept
            // exactly.
            data.TimeZones = new TimeZone[]
            {
                new TimeZone { Name = "Europe/Berlin", GMTOffsetJan1 = 1m, GMTOffsetJul1 = 2m },
                new TimeZone { Name = "Asia/Kolkata", GMTOffsetJan1 = 5.5m, GMTOffsetJul1 = 5.5m }
            };
            // Save is called without the flag here, so the matching Load below also uses its
            // default.
            data.Save(args[0]);

            GeoData loaded = GeoData.Load(args[0]);
            Console.WriteLine("Generated {0}: {1} cities, {2} countries", loaded.GenerationDate,
                loaded.Cities.Length, loaded.Countries.Length);
            foreach (TimeZone zone in loaded.TimeZones)
                Console.WriteLine("{0}: {1} / {2}", zone.Name, zone.GMTOffsetJan1, zone.GMTOffsetJul1);
        }
    }
}
