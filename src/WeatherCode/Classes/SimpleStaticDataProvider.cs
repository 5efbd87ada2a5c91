/*
 * Supplies autocomplete suggestions from a fixed list of strings by lazily yielding each entry
 * that starts with the typed pattern, ignoring case.
 */
using System;
using System.Collections.Generic;
using dragonz.actb.provider;

namespace WeatherApp.WeatherCode.Classes
{
        public class SimpleStaticDataProvider :IAutoCompleteDataProvider
        {
            private IEnumerable<String> _source;

            public SimpleStaticDataProvider(List<String> source)
            {
                _source = source;
            }

            public IEnumerable<String> GetItems(string textPattern)
            {
                // A null list yields an empty sequence instead of throwing.
                if (_source == null) yield break;
                foreach (String s in _source)
                {
                    // Ordinal prefix match: "lo" matches "London" and "LONG", and an empty pattern
                    // matches every entry.
                    if (s.StartsWith(textPattern, StringComparison.OrdinalIgnoreCase))
                        yield return s;
                   
                }
            }


        }
   
}
