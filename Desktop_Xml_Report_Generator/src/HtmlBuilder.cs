/*
 * Builds the report page in three pieces: a fixed header with the XML title, a body, and a closing
 * tail. The body comes from running one preloaded XSLT stylesheet over the chosen time step's XML,
 * once per report section. Build joins these pieces. MakeFolder then wipes and recreates the
 * report folder, copies the embedded Bootstrap, image and style files into it, and deletes
 * matching drawing SVGs from the XML directory. Finally the page is written into the folder. The
 * body reads the static parameter stores, so their Init and counts must be set before Build runs.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Xml;
using System.Xml.Xsl;

namespace Desktop_Xml_Report_Generator
{
    /// <summary>
    /// This class is tasked to build the HTML report of the inputted XML File and makes
    /// the report folder with its supporting files.
    /// </summary>
    static class HtmlBuilder
    {
        //Pre-load the XSLT.
        private static XslCompiledTransform xslCompiledTransform;

        /// <summary>
        /// Runs once before the class is first used; if the resource cannot be found or loaded, the
        /// type initializer throws and every later use of HtmlBuilder fails.
        /// </summary>
        static HtmlBuilder()
        {
            //Load the XSLT file and create the new transformer.
            xslCompiledTransform = new XslCompiledTransform();
            // The stylesheet is loaded from the embedded main.xsl rather than from an XSLT file
            // on disk, once for the whole run.
            xslCompiledTransform.Load(XmlReader.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream("Desktop_Xml_Report_Generator.Resources.main.xsl")));
        }

        public static void MakeFolder()
        {
            DirectoryInfo report_directory_info = new DirectoryInfo(XmlFile.reportDirectory);

            //If the directory exists, delete it.
            if (report_directory_info.Exists)
            {
                // Recursive delete; on an IOException, such as a file briefly held open, it waits
                // 10 ms and tries once more, and a second failure is not caught.
                try
                {
                    report_directory_info.Delete(true);
                }
                catch(IOException ex)
                {
                    Thread.Sleep(10);
                    report_directory_info.Delete(true);
                }
            }
            report_directory_info = new DirectoryInfo(XmlFile.xmlFileDirectory);

            //Delete old drawings.
            Regex drawing_reg = new Regex(Regex.Escape(XmlFile.projectName) + ".*(_InteractionDiagram|_PierXSection|_PileXSection).*\\.svg");
            // Regex.Escape keeps dots in the project name literal, and the match is unanchored, so
            // with project Bridge a file named Bridge_PierXSection1.svg is deleted.
            foreach (FileInfo fi in report_directory_info.EnumerateFiles())
                if (drawing_reg.IsMatch(fi.Name)) fi.Delete();
            //Recreate report folders.
            Directory.CreateDirectory(XmlFile.reportDirectory.Remove(XmlFile.reportDirectory.Length - 1));
            Directory.CreateDirectory(XmlFile.reportDirectory + @"bootstrap-4.1.3-dist");
            Directory.CreateDirectory(XmlFile.reportDirectory + @"Images");
            Directory.CreateDirectory(XmlFile.reportDirectory + @"bootstrap-4.1.3-dist\css");
            Directory.CreateDirectory(XmlFile.reportDirectory + @"bootstrap-4.1.3-dist\js");
            Directory.CreateDirectory(XmlFile.reportDirectory + @"svg\");

            Assembly a = Assembly.GetExecutingAssembly();
            // Paired by index with file_strings: entry i is copied to path i, so both arrays must
            // keep the same length and order.
            string[] embedded_resource_names = {
                "Desktop_Xml_Report_Generator.Resources.bootstrap_4._1._3_dist.css.bootstrap.min.css",
                "Desktop_Xml_Report_Generator.Resources.bootstrap_4._1._3_dist.js.bootstrap.min.js",
                "Desktop_Xml_Report_Generator.Resources.Images.glyphicons-halflings-31-refresh@3x.png",
                "Desktop_Xml_Report_Generator.Resources.Images.reload.png",
                "Desktop_Xml_Report_Generator.Resources.Images.reload_hover.png",
                "Desktop_Xml_Report_Generator.Resources.Images.reload_pressed.png",
                "Desktop_Xml_Report_Generator.Resources.Images.subpage-body-top-header.png",
                "Desktop_Xml_Report_Generator.Resources.Images.logo.png",
                "Desktop_Xml_Report_Generator.Resources.style.css"
            };

            // logo.png and style.css go to the report root and the Bootstrap files to the paths in
            // the page head, matching the relative src and href values in MainBuildOpen.
            string[] file_strings = {
                XmlFile.reportDirectory + @"bootstrap-4.1.3-dist\css\bootstrap.min.css",
                XmlFile.reportDirectory + @"bootstrap-4.1.3-dist\js\bootstrap.min.js",
                XmlFile.reportDirectory + @"Images\glyphicons-halflings-31-refresh@3x.png",
                XmlFile.reportDirectory + @"Images\reload.png",
                XmlFile.reportDirectory + @"Images\reload_hover.png",
                XmlFile.reportDirectory + @"Images\reload_pressed.png",
                XmlFile.reportDirectory + @"Images\subpage-body-top-header.png",
                XmlFile.reportDirectory + @"logo.png",
                XmlFile.reportDirectory + @"style.css"
            };
            for (int ITR = 0; ITR < embedded_resource_names.Length; ITR++)
            {
                using (Stream ms = a.GetManifestResourceStream(embedded_resource_names[ITR]))
                {
                    // The whole resource is buffered and written in one call, overwriting any file
                    // of that name.
                    byte[] bytes = new byte[ms.Length];
                    ms.Read(bytes, 0, (int)ms.Length);
                    File.WriteAllBytes(file_strings[ITR], bytes);
                }
            }
        }

        /// <summary>
        /// Defaults to step 1, the main XML file; the returned string is the same HTML that is
        /// written to the report file.
        /// </summary>
        public static string Build(int time_step = 1)
        {
            // The body is built before MakeFolder runs. The transforms write no files: the drawing
            // SVGs are written after this, by SvgBuilder.Build, so MakeFolder deletes only old
            // ones. On any body failure the page is still written with an empty body.
            string full_HTML = MainBuildOpen() + MainBuildBody(time_step) + MainBuildClose();
            MakeFolder();

            File.WriteAllText(XmlFile.reportDirectory + Constants.REPORT_HTML_FILE_NAME, full_HTML);
            return full_HTML;
        }

        private static string MainBuildOpen()
        {
            // Leaves the container, the last row and its content column open for the body;
            // MainBuildClose closes exactly these three divs.
            return "" +
                 "<!DOCTYPE html>\n" +
                 "<html>\n" +
                 "\t<head>\n" +
                 "\t\t<meta http-equiv=\"X-UA-Compatible\" content=\"IE=EmulateIE10\">\n" +
                 "\t\t<title>FB-MultiPier XML Report</title>\n" +
                 "\t\t<meta charset=\"utf-8\" />\n" +
                 "\t\t<meta name=\"viewport\" content=\"width=device-width, initial-scale=1\" />\n" +
                 "\t\t<link rel=\"stylesheet\" href=\"bootstrap-4.1.3-dist/css/bootstrap.min.css\" />\n" +
                 "\t\t<script language=\"JavaScript\" src=\"bootstrap-4.1.3-dist/js/bootstrap.min.js\"></script>\n" +
                 "\t\t<link rel=\"stylesheet\" href=\"style.css\"/>\n" +
                 "\t</head>\n" +
                 "\t<body>\n" +
                 "\t\t<div class=\"container-fluid\">\n" +
                 "\t\t\t<div class=\"row chevronBanner\">\n" +
                 "\t\t\t\t<div class=\"col-s-1 bannerColumn\">\n" +
                 "\t\t\t\t\t<img class=\"bannerHeight\" src=\"logo.png\" />\n" +
                 "\t\t\t\t</div>" +
                 "\t\t\t\t<div class=\"col-s-1 bannerColumn bannerText\">\n" +
                 "\t\t\t\t\tXML Report\n" +
                 "\t\t\t\t</div>\n" +
                 "\t\t\t</div>\n" +
                 "\t\t\t<div class=\"row\">\n" +
                 "\t\t\t\t<div class=\"col meta\">\n" +
                 "\t\t\t\t\t<span class=\"menuText\"><strong>XML File:</strong> </span>\n" +
                 "\t\t\t\t\t<span id=\"tgtXMLTitle\" class=\"menuTitle\">"+XmlFile.title+"</span>\n" +
                 "\t\t\t\t</div>\n" +
                 "\t\t\t</div>\n" +
                 "\t\t\t<div class=\"row\">\n" +
                 "\t\t\t\t<div class=\"col content\">\n";
        }

        private static string MainBuildBody(int time_step = 1)
        {
            // A factory rather than one reader, since each transform consumes the reader it is
            // given and the body runs one transform per section.
            Func<XmlReader> get_reader;
            // Step 1 reads the main XML, and steps 2 to numberOfTimeSteps read merged time-step
            // XML; zero, negatives or a step past the count give a message and an empty body.
            if(time_step == 1) get_reader = XmlFile.GetXmlReader;
            else if(time_step > 1 && time_step <= XmlFile.numberOfTimeSteps) get_reader = () => { return DynamicsXmlFiles.GetXmlReaderForTimeStep(time_step); };
            else
            {
                MessageBox.Show(Constants.PROBLEM_GENERATING_REPORT);
                return "";
            }
            //Grab the settings from the 'Parameters' storage class and export as an XML formatted string then transform the output.
            string overall_page = "";
            using (StringWriter sw = new StringWriter())
            {
                try
                {
                    // The first section uses the global report settings from Parameters as
                    // stylesheet arguments.
                    xslCompiledTransform.Transform(get_reader(), Parameters.ExportParameters(), sw);
                    overall_page += sw.ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Constants.PROBLEM_GENERATING_REPORT);
                    return "";
                }
            }
            // Only the first NumberOfSubstructures entries are considered, and each toggled one
            // adds a section, in index order, after the overall section.
            for(int ITR = 0; ITR < AllSubstructures.NumberOfSubstructures; ITR++)
            {
                if (AllSubstructures.parameterArray[ITR].isToggled)
                {
                    using (StringWriter sw = new StringWriter())
                    {
                        try
                        {
                            xslCompiledTransform.Transform(get_reader(), AllSubstructures.parameterArray[ITR].ExportParameters(), sw);
                            overall_page += sw.ToString();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(Constants.PROBLEM_GENERATING_REPORT);
                            // A failure in any section discards every section already built, not
                            // just the failing one.
                            return "";
                        }
                    }
                }
            }
            // Superstructure sections follow all substructure sections, under the same toggle and
            // count rules.
            for (int ITR = 0; ITR < AllSuperstructures.numberOfSuperstructures; ITR++)
            {
                if (AllSuperstructures.parameterArray[ITR].isToggled)
                {
                    using (StringWriter sw = new StringWriter())
                    {
                        try
                        {
                            xslCompiledTransform.Transform(get_reader(), AllSuperstructures.parameterArray[ITR].ExportParameters(), sw);
                            overall_page += sw.ToString();
                        }
                        catch
                        {
                            MessageBox.Show(Constants.PROBLEM_GENERATING_REPORT);
                            return "";
                        }
                    }
                }
            }
            // Both passes run on the joined body, PowerToSup first and then NameReplacement; an
            // early return skips them.
            overall_page = PostProcessor.PowerToSup(overall_page);
            overall_page = PostProcessor.NameReplacement(overall_page);
            return overall_page;
        }

        private static string MainBuildClose()
        {
            return "" +
                 "</div>" +
                 "</div>" +
                 "</div>" +
                 "</body>" +
                 "</html>";
        }
    }
}
