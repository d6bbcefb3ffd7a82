/*
 * Copies the current process's environment variables into a new dictionary with string keys and
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineTra.Utilities
{
    public class EnviromentVariables
    {
        public static Dictionary<string, string> GetEnvironmentVariables()
        {
            // The non-generic result is cast to DictionaryEntry items so LINQ can turn each key
            // and value into a string.
            return System.Environment
              .GetEnvironmentVariables()
              .Cast<System.Collections.DictionaryEntry>()
              .ToDictionary(kvp => (string)kvp.Key, kvp => (string)kvp.Value);
        }
    }
}
