/*
 * Caches the XML for each dynamic time step, keyed by step number. A step's file is read from the
 * project's time-step folder, and its TIME_STEP elements are copied position by position into a
 * fresh copy of the main XML. The merged document is stored as a string. GetXmlReaderForTimeStep
 * loads a step on its first request and serves the cached copy after that.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Xml;

namespace Desktop_Xml_Report_Generator
{
    static class DynamicsXmlFiles
    {
        static private Dictionary<int, string> TimeSteps;

        public static void Init()
        {
            TimeSteps = new Dictionary<int, string>();
        }

        /// <summary>
        /// A missing key, or a null dictionary before Init, throws into the first catch, which
        /// loads the step. A failed load is not stored, so the second lookup fails and an empty
        /// reader comes back, and a later call tries the load again.
        /// </summary>
        public static XmlReader GetXmlReaderForTimeStep(int time_step)
        {
            string xml_string = "";
            try
            {
                xml_string = TimeSteps[time_step];
            }
            catch(Exception ex)
            {
                LoadNewTimeStep(time_step);
            }
            try
            {
                xml_string = TimeSteps[time_step];
            }
            catch (Exception ex)
            {
                return XmlFile.MakeXmlReader("");
            }
            XmlReader rd = XmlFile.MakeXmlReader(xml_string);
            return rd;
        }

        public static void LoadNewTimeStep(int step)
        {
            if (TimeSteps == null) Init();
            // If the width constant were 4 and the project name P, step 3 would read
            // PTSXML\PTS0003.XML under the XML file directory.
            string file = XmlFile.xmlFileDirectory + XmlFile.projectName + "TSXML\\" + XmlFile.projectName + "TS" + HelperFunctions.ZeroStringNumber(step, Constants.MAXIMUM_NUMBER_OF_TIME_STEP_DIGITS) + ".XML";
            string file_contents = "";
            try
            {
                file_contents = System.IO.File.ReadAllText(file);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Constants.TIMESTEP_FILE_LOADING_ERROR_MESSAGE);
                return;
            }
            XmlDocument time_step_file = new XmlDocument();
            time_step_file.Load(XmlFile.MakeXmlReader(file_contents));
            XmlDocument default_xml_file = new XmlDocument();
            default_xml_file.Load(XmlFile.GetXmlReader());
            XmlNodeList new_time_steps = time_step_file.GetElementsByTagName("TIME_STEP");
            XmlNodeList default_time_steps = default_xml_file.GetElementsByTagName("TIME_STEP");
            // Copying by position needs both documents to hold the same number of TIME_STEP
            // elements.
            if (default_time_steps.Count == new_time_steps.Count)
            {
                for(int ITR = 0; ITR < default_time_steps.Count; ITR++)
                {
                    default_time_steps[ITR].InnerXml = new_time_steps[ITR].InnerXml;
                }
            }
            else
            {
                // The step is not cached, so its report gets no data rather than the default's.
                MessageBox.Show(Constants.TIMESTEP_FILE_PROBLEM);
                return;
            }

            TimeSteps[step] = default_xml_file.InnerXml;
        }
    }
}
