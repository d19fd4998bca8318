/*
 * Returns the given path unchanged only if it contains no C:\Windows, ends in XML or xml after any
 * character, and names an existing file; otherwise returns an empty string.
 */
using System.IO;
using System.Text.RegularExpressions;


namespace Desktop_Xml_Report_Generator
{
	internal static class Security
	{
		public static string MakeSafer(string unsafeString)
		{
			string safeString = "";
			Regex regex = new Regex(@".(XML|xml)$");
			Regex regex2 = new Regex(@"C:\\Windows");
			if (regex2.IsMatch(unsafeString))
			{
				safeString = "";
			}
			else
			{
				safeString = unsafeString;
			}
			if (!regex.IsMatch(unsafeString))
			{
				safeString = "";
			}
			if (!File.Exists(safeString))
			{
				safeString = "";
			}
			return safeString;
		}
	}
}
