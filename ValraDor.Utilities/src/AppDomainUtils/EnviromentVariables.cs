/*
 * Copies the process environment variables into a string-keyed dictionary by casting each
 * non-generic entry's key and value to string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValraDor.Utilities.AppDomainUtils
{
	public class EnviromentVariables
	{
		public static Dictionary<string, string> GetEnvironmentVariables()
		{
			return Environment.GetEnvironmentVariables()
		 .Cast<DictionaryEntry>()
		 .ToDictionary(kvp => (string)kvp.Key,
					   kvp => (string)kvp.Value);
		}
	}
}
