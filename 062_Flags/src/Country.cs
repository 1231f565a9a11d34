/*
 * Holds a country's name and URL as two public, mutable string fields.
 */
using System;

namespace Flags
{
    public class Country
    {
        public string name, url;

        public Country(string lname, string lurl)
        {
            name = lname;
            url = lurl;
        }
    }
}
