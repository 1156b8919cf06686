/*
 * Holds a public string-to-string names dictionary, created empty per instance.
 */
using System.Collections.Generic;

public class CountriesNamesData
{
    public Dictionary<string, string> names = new Dictionary<string, string>();
}
