/*
 * Lazily reads the embedded country list line by line and splits each line on ':' into code and
 * name. A line "A : B" yields Name "(A) B" and Code "A". The stream is disposed when the
 * enumeration ends.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace BingPaper.Util {
    static class CountryListProvider {
        public static IEnumerable<BingCountry> BingCountries {
            get {
                using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("BingPaper.Util.country_list.txt"))) {
                    for (string line = reader.ReadLine(); line != null; line = reader.ReadLine()) {
                        // A line without ':' leaves parts with one element, so parts[1] throws.
                        string[] parts = line.Split(':');
                        yield return new BingCountry {
                            Name = string.Format("({0}) {1}", parts[0].Trim(), parts[1].Trim()),
                            Code = parts[0].Trim()
                        };
                    }
                }
            }
        }
    }

    class BingCountry {
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
