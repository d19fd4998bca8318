/*
 * Entry point: with exactly one argument it shows help if the argument mentions "help", otherwise
 * it builds the PDF from that temp file path; any other argument count prints an error.
 */
using System;
using System.Globalization;

namespace DaldeRex
{
    class Program
    {

        //###################################################Program Guts###################################################

        static void Main()
        {
            // Index 0 holds the program path, so a single user argument gives a length of 2.
            string[] args = Environment.GetCommandLineArgs();

            if (args.Length == 1)
            {
                Console.WriteLine("Error: Must supply parameters. See --help for more information.");
                return;
            }

            if (args.Length == 2)
            {
                // Matches "help" anywhere in the argument in any case, so "--help", "/help" or
                // even a temp file path containing "help" shows help.
                if (args[1].ToLower(CultureInfo.InvariantCulture).IndexOf("help", StringComparison.Ordinal) >= 0)
                {
                    displayHelp();
                    return;
                }
                else
                {
                    // PDFsharp finds no system fonts off Windows; the package's failsafe resolver
                    // serves its own font for every family name.
                    PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
                    // Runs the whole parse, draw, save and open sequence, which ends by deleting
                    // the temp file.
                    PDF.create(args[1]);
                    return;
                }

            }

            Console.WriteLine("Error: Invalid # of parameters. See --help for more information.");
        }

        //###################################################Display Help###################################################
        static void displayHelp()
        {
            // Clears the console before printing the usage text.
            Console.Clear();
            Console.WriteLine("--NORLANIA PDF Builder---------------------------------------------------");
            Console.WriteLine("    A program to build and save a PDF");
            Console.WriteLine("This program uses data and instructions obtained through a temp file created by MultiPier");
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("Command line Usage: ");
            Console.WriteLine("DaldeRex.exe [TempFile Path]");
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("-end help---------------------------------------------------------");
        }
    }
}
