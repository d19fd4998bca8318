/*
 * Small string and resource helpers: filtering and checking digits, trimming leading zeros,
 * zero-padding numbers, and loading an embedded image into a frozen WPF bitmap.
 */
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;

namespace Desktop_Xml_Report_Generator
{
    static class HelperFunctions
    {
        /// <summary>
        /// Keeps only '0' to '9' in their order, so "A-12b3" gives "123"; an empty or digit-free
        /// input gives an empty string.
        /// </summary>
        public static string RemovesNonDigitCharacters(string s)
        {
            string new_s = "";
            foreach (char c in s)
            {
                if (IsDigitCharacter(c)) new_s += c.ToString();
            }
            return new_s;
        }

        /// <summary>
        /// Copies from the first non-zero character on, so "0070" gives "70"; an empty or all-zero
        /// input gives "0".
        /// </summary>
        public static string RemoveLeadingZeros(string s)
        {
            string new_s = "";
            bool found_first_non_zero_digit = false;
            for (int ITR = 0; ITR < s.Length; ITR++)
            {
                if (s[ITR] != '0') found_first_non_zero_digit = true;
                if (found_first_non_zero_digit) new_s += s[ITR].ToString();
            }
            if (!found_first_non_zero_digit) return "0";
            return new_s;
        }

        /// <summary>
        /// Pads on the left to num_digits, so 7 with 4 gives "0007"; a number that is already
        /// longer, such as 12345 with 4, is returned unchanged.
        /// </summary>
        public static string ZeroStringNumber(int x, int num_digits)
        {
            string number_string = x.ToString();
            string rs = "";
            if(num_digits >= number_string.Length)
            {
                for (int c = num_digits - number_string.Length; c > 0; c--) rs += "0";
            }
            rs += number_string;
            return rs;
        }

        public static bool OnlyDigitCharacters(string s)
        {
            for (int ITR = 0; ITR < s.Length; ITR++)
                if (!IsDigitCharacter(s[ITR])) return false;
            return true;
        }

        public static bool IsDigitCharacter(char c)
        {
            // Subtracting '0' maps '0'..'9' to 0..9, and every other char falls outside that
            // range.
            return c - '0' >= 0 && c - '0' <= 9;
        }

        public static BitmapImage LoadImageFromExecutingAssembly(string embeddedResourceName)
        {
            Assembly a = Assembly.GetExecutingAssembly();
            Stream ms = a.GetManifestResourceStream(embeddedResourceName);
            byte[] bytes = new byte[ms.Length];
            ms.Read(bytes, 0, (int)ms.Length);
            ms.Dispose();

            // OnLoad caching decodes the whole image during EndInit, so the memory stream can be
            // disposed right after, and Freeze lets the image be used from other threads.
            BitmapImage img = new BitmapImage();
            using (var mem = new MemoryStream(bytes))
            {
                mem.Position = 0;
                img.BeginInit();
                img.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                img.CacheOption = BitmapCacheOption.OnLoad;
                img.UriSource = null;
                img.StreamSource = mem;
                img.EndInit();
            }
            img.Freeze();

            return img;
        }
    }
}
