/*
 * Keeps one superstructure ID string that ToggleParameterIdString edits in place, starting from
 * "Y0CD00" when empty: a code beginning with Y has its trailing digits replaced by
 * binaryDigitIndex, and any other code has one digit flipped. ExportParameters passes the string
 * to an XSLT transform as SuperstructureIDString when not empty, and ResetIdStrings clears it;
 * other parameter names only set isToggled.
 */
using System;
using System.Xml.Xsl;
using System.Text.RegularExpressions;

namespace Desktop_Xml_Report_Generator
{
	internal class SuperstructureParameters
	{
		public bool isToggled = false;
		private string ChangeNumber(string idString, string code, int newValue)
		{
			// For example, code "Y" and value 3 turn "Y0CD00" into "Y3CD00"; every occurrence of
			// the code is rewritten.
			Regex regex = new Regex(code + @"\d*");
			return regex.Replace(idString, code + newValue.ToString());
		}

		private string ToggleBit(string idString, string code, int number, int newValue = -1)
		{
			Regex regex = new Regex(code);
			string[] regexSplit = regex.Split(idString);
			// Edits happen only when the code occurs exactly once; number counts from 1 after it,
			// so code "D" and number 1 flip "Y0CD00" to "Y0CD10".
			if (regexSplit.Length == 2)
			{
				string preSplit = regexSplit[0];
				string postSplit = regexSplit[1];
				var digit = postSplit[number - 1];
				if (newValue == -1)
				{
					if (digit == '0')
					{
						digit = '1';
					}
					else
					{
						digit = '0';
					}
				}
				else
				{
					// Only values 0 to 9 give a single digit.
					digit = (char)(newValue + '0');
				}
				postSplit = postSplit.Remove(number - 1, 1);
				postSplit = postSplit.Insert(number - 1, digit.ToString());

				idString = preSplit + code + postSplit;
			}

			return idString;
		}

		public void ToggleParameterIdString(string parameter, string parameterCode, int binaryDigitIndex)
		{
			isToggled = true;
			int newValue = binaryDigitIndex;
			Func<string, string> toggle = x => ToggleBit(x, parameterCode, binaryDigitIndex);
			Func<string, string> numberChange = x => ChangeNumber(x, parameterCode, newValue);

			if (parameter == "Superstructure")
			{
				if (SuperstructureIDString == "")
				{
					SuperstructureIDString = "Y0CD00";
				}

				if (parameterCode[0] == 'Y')
				{
					SuperstructureIDString = numberChange(SuperstructureIDString);
				}
				else
				{
					SuperstructureIDString = toggle(SuperstructureIDString);
				}

			}
		}

		public void ResetIdStrings()
		{
			SuperstructureIDString = "";
		}

		public XsltArgumentList ExportParameters()
		{
			XsltArgumentList argList = new XsltArgumentList();

			if (SuperstructureIDString != "")
			{
				argList.AddParam("SuperstructureIDString", "", SuperstructureIDString);
			}

			return argList;
		}

		private string SuperstructureIDString = "";
	}
}
