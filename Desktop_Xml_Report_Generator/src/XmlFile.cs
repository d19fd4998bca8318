/*
 * Loads an XML model file into shared static state and builds comma-separated option lists for
 * each substructure from it. ChangeXmlFile is the entry point. It reads the text, derives the
 * directory and report paths, parses an XmlDocument, fixes the superstructure and substructure
 * counts, and then runs the Update methods. Those methods fill fixed-size string arrays indexed by
 * substructure number minus one. Public accessors split the stored strings on commas for callers,
 * and GetXmlReader hands out a fresh reader over the stored text. The counts must be set before
 * the Update methods run, because each of them clears entries and loops up to substructureCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;

namespace Desktop_Xml_Report_Generator
{
    public static class XmlFile
    {
        /// <summary>
        /// Reset to true at the start of each ChangeXmlFile and set false only when its parsing and
        /// list building throws.
        /// </summary>
        public static bool isValidFile = true;//Boolean defining if a valid XML file was opened
        public static string xmlFileLocation = "";//File path to xml file
        public static string xmlFileContents = "";//All contents of the XML file
        public static string xmlFileDirectory = "";//Directory path for xml file
        public static string title = "";//Name of the xml file
        public static string projectName = "";//Project name of xml file
        public static string reportDirectory = "";//Directory path for the report
        /// <summary>
        /// A forward-only reader over the loaded text; GetXmlReader returns a new reader rather
        /// than this one, so each caller starts at the beginning of the document.
        /// </summary>
        public static XmlReader xmlReader;//Universal xmlReader holding current state of Xml file
        public static XmlDocument xmlDoc;
        public static XPathNavigator documentNavigator;
        public static XmlNamespaceManager namespaceManager;
        public static bool dynamics = false;//Study type
        public static int numberOfTimeSteps = 0; //Number of time step files associated with the xml file, for dynamic analysis
        /// <summary>
        /// Text of the single DESIGN_CODE element, or empty when there is none or more than one.
        /// </summary>
        public static string designCode = "";

        /// <summary>
        /// Holds the highest superstructure number attribute found, not the element count; numbers
        /// 1 and 3 give 3.
        /// </summary>
        private static int superstructureCount = 0;
        private static int substructureCount = 0;
        /// <summary>
        /// While a flag is false, TotalSuperstructure or TotalSubstructure rescans the document;
        /// once it is true, the cached count is returned. ChangeXmlFile clears each flag before
        /// recounting.
        /// </summary>
        private static bool superstructureCountUpdated = false;
        private static bool substructureCountUpdated = false;
        /// <summary>
        /// When false, the segment accessors rebuild the segment lists before reading;
        /// UpdateSegmentCount fills the pier and pile lists together.
        /// </summary>
        private static bool pileGeoSegmentCountUpdated = false;
        private static bool pierGeoSegmentCountUpdated = false;
        private static XmlNodeList substructureNodes;
        private static XmlNodeList superstructureNodes;
        private const int MAX_SUBSTRUCTURES = Constants.MAXIMUM_NUMBER_OF_SUBSTRUCTURES;

        /// <summary>
        /// Each array holds one comma-separated option list per substructure at index number minus
        /// one. Most lists start with an All entry and end in a comma, so Split yields an empty
        /// last element. Only entries below substructureCount are cleared on a load; the rest stay
        /// null or keep earlier contents.
        /// </summary>
        static string[] pileGeometrySegmentString = new string[MAX_SUBSTRUCTURES];
        static string[] pierGeometrySegmentString = new string[MAX_SUBSTRUCTURES];
        static string[] pileStrings = new string[MAX_SUBSTRUCTURES];
        static string[] interactionDiagramStrings = new string[MAX_SUBSTRUCTURES];
        static string[] loadCombinationsStrings = new string[MAX_SUBSTRUCTURES];
        static string[] loadCaseStrings = new string[MAX_SUBSTRUCTURES];
        static string[] timeStepStrings = new string[MAX_SUBSTRUCTURES];
        static string[] loadResultsSegmentStrings = new string[MAX_SUBSTRUCTURES];
        static string[] soilCurvePileStrings = new string[MAX_SUBSTRUCTURES];
        static string[] loadCaseDataStrings = new string[MAX_SUBSTRUCTURES];


        #region Functions

        /// <summary>
        /// Returns a new reader over xmlFileContents on each call, so every transform reads the
        /// whole document from its start; before any load the contents are empty.
        /// </summary>
        public static XmlReader GetXmlReader()
        {
            return MakeXmlReader(xmlFileContents);
        }

        /// <summary>
        /// Order matters: the paths come from the location string alone, then the document is
        /// parsed, the two counts are fixed, and only then do the Update methods run. Example:
        /// C:\jobs\bridge.xml gives directory C:\jobs\, title bridge.xml, project bridge and report
        /// directory C:\jobs\bridge_XMLReport\.
        /// </summary>
        public static void ChangeXmlFile(string newLocation)
        {
            xmlFileLocation = newLocation;
            // This read is outside the try, so a missing or unreadable file throws to the caller
            // instead of setting isValidFile.
            xmlFileContents = File.ReadAllText(xmlFileLocation);
            xmlReader = MakeXmlReader(xmlFileContents);
            xmlFileDirectory = DirName(xmlFileLocation);
            title = BaseName(xmlFileLocation);
            // Drops the last four characters, for example the .xml of bridge.xml; a title shorter
            // than four characters throws here, outside the try.
            projectName = title.Remove(title.Length - 4);
            reportDirectory = xmlFileDirectory + projectName + "_XMLReport\\";

            isValidFile = true;
            try
            {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(MakeXmlReader(xmlFileContents));
                documentNavigator = xmlDoc.CreateNavigator();
                namespaceManager = new XmlNamespaceManager(xmlDoc.NameTable);
                namespaceManager.AddNamespace("", "x");
                // Clearing the flag first makes TotalSuperstructure rescan instead of returning
                // the previous file's cached count; setting it afterwards makes later calls return
                // the stored value.
                superstructureCountUpdated = false;
                superstructureCount = TotalSuperstructure();
                superstructureCountUpdated = true;
                substructureCountUpdated = false;
                substructureCount = TotalSubstructure();
                substructureCountUpdated = true;
                // These flags are set true only after UpdateSegmentCount has filled both lists, so
                // the segment accessors then read those lists without rebuilding them.
                pileGeoSegmentCountUpdated = false;
                pierGeoSegmentCountUpdated = false;
                UpdateSegmentCount();
                pileGeoSegmentCountUpdated = true;
                pierGeoSegmentCountUpdated = true;
                UpdateSoilCurvePileStrings();
                UpdatePileGroupCoordinates();
                UpdateLoadCaseData();
                UpdateInteractionDiagrams();
                UpdateLoadCombinations();
                UpdateLoadCaseStrings();
                // UpdateTimeSteps divides by substructureCount, so a file with no numbered
                // substructure throws DivideByZeroException here and the catch marks it invalid.
                UpdateTimeSteps();
                UpdateLoadResultsSegments();
                designCode = GetDesignCode();
                dynamics = IsDynamicAnalysis();
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining updates, so later lists keep their old contents.
                // isValidFile is set back to true at the start of each load, so only this file
                // is judged invalid.
                isValidFile = false;
                MessageBox.Show(Constants.FILE_READING_ERROR_MESSAGE);
            }

            // dynamics keeps the previous file's value if the try above failed before setting it.
            if (dynamics)
            {
                try
                {
                    // A non-integer TIME_STEPS value makes Convert throw; the catch shows a
                    // message and numberOfTimeSteps keeps its earlier value.
                    numberOfTimeSteps = TimeStepCount();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Constants.TIMESTEP_FILE_LOADING_ERROR_MESSAGE);
                }
            }

            
        }

        public static string[] GetLoadCaseString(int substructure_number)
        {
            // Split yields the ALL_LOAD_CASES entry first and an empty string after the trailing
            // comma; substructure_number is one-based.
            return loadCaseStrings[substructure_number-1].Split(',');
        }

        public static void UpdateLoadCaseStrings()
        {
            for(int substructureNumber = 1; substructureNumber <= substructureCount; substructureNumber++)
            {
                // Counts LOAD_CASE elements under the first LOAD_CASE_RESULTS of the substructure
                // whose number attribute matches. CountNodes returns 0 on failure, which leaves
                // only the all-cases entry. With 2 cases the string is ALL_LOAD_CASES, LOAD_RESULT
                // 1 and LOAD_RESULT 2, each followed by a comma.
                int numberOfLoadCases = CountNodes("/FB-MULTIPIER_MODEL_DATA/MODEL_INFO/SUBSTRUCTURE[@number=" + substructureNumber + "]/LOAD_CASE_RESULTS[1]/LOAD_CASE");
                string s = "";
                s += Constants.ALL_LOAD_CASES + ",";
                for (int i = 1; i <= numberOfLoadCases; i++)
                {
                    s += Constants.LOAD_RESULT + " " + i + ",";
                }
                loadCaseStrings[substructureNumber-1] = s;
            }
        }

        /// <summary>
        /// Counts the number of results specified by the XPath
        /// /FB - MULTIPIER_MODEL_DATA / MODEL_INFO / SUBSTRUCTURE[@number = 1]
        /// </summary>
        public static int CountNodes(string XPath)
        {
            int result = 0;

            try
            {
                // Any exception, such as an invalid XPath or no document loaded yet, is swallowed
                // and the count stays 0.
                result = xmlDoc.SelectNodes(XPath).Count;
            }
            catch (Exception ex)
            {

            }
            return result;

        }

        public static string GetDesignCode()
        {
            try
            {
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("DESIGN_CODE");
                // Only a single DESIGN_CODE element is accepted; none or several give an empty
                // string.
                if(nodeList.Count == 1)
                {
                    return nodeList[0].InnerText;
                }
            }
            catch (Exception ex)
            {
                return "";
            }
            return "";
        }

        /// <summary>
        /// Determines whether a study is dynamic or static
        /// </summary>
        public static bool IsDynamicAnalysis()
        {
            try
            {
                string studyType = xmlDoc.GetElementsByTagName("ANALYSIS")[0].InnerText;
                // Exact, case-sensitive match on the first ANALYSIS element's text. Any other
                // value means static, and a failure to read it shows the parsing message and also
                // gives false.
                return studyType == "Dynamic";
            }
            catch (Exception ex)
            {
                MessageBox.Show(Constants.XML_PARSING_ERROR_MESSAGE);
                return false;
            }
        }

        /// <summary>
        /// Determines the number of superstructures associated with the xml file
        /// </summary>
        public static int TotalSuperstructure()
        {
            
            // Returns the highest number attribute among SUPERSTRUCTURE elements, not how many
            // there are; numbers 1, 2 and 5 give 5. The scan runs only while the cached flag is
            // false.
            if(superstructureCountUpdated == false)
            {
                int count = 0;

                try
                {
                    superstructureNodes = xmlDoc.GetElementsByTagName("SUPERSTRUCTURE");                    
                }
                catch (Exception ex)
                {
                    // A failure to query the document stores zero and marks the count as cached.
                    superstructureCount = 0;
                    superstructureCountUpdated = true;
                    return 0;
                }
                foreach (XmlNode node in superstructureNodes)
                {
                    foreach (XmlAttribute attribute in node.Attributes)
                    {
                        if (attribute.Name == "number")
                        {
                            int value = 0;

                            try
                            {
                                value = Convert.ToInt32(attribute.Value);
                            }
                            catch (Exception ex)
                            {
                                // A non-integer number shows a message and skips the rest of that
                                // element's attributes; other elements are still scanned.
                                MessageBox.Show(Constants.XML_PARSING_ERROR_MESSAGE);
                                break;
                            }
                            
                            if (value > count)
                            {
                                count = value;
                            }
                        }
                    }
                }
                return count;
            }
            else
            {
                return superstructureCount;
            }
        }

        private static int TimeStepCount()
        {
            XmlNodeList timeSteps = xmlDoc.GetElementsByTagName("TIME_STEPS");
            if(timeSteps.Count >= 1)
            {
                // Only the first TIME_STEPS element counts; its text must parse as an integer, or
                // Convert throws to the caller.
                return Convert.ToInt32(timeSteps[0].InnerText);
            }
            return 0;
        }

        private static string GetNumberAttributeString(XmlNode node)
        {
            // Returns the raw text of the first number attribute, or an empty string when the node
            // has none.
            string number = "";

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name == "number")
                {
                    try
                    {
                        number = attribute.Value;
                        break;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Constants.XML_PARSING_ERROR_MESSAGE);
                        return "";
                    }
                }
            }
            return number;
        }

        private static int GetNumberAttribute(XmlNode node)
        {
            // -1 stands for a missing or non-integer number attribute; callers that subtract one
            // to index the per-substructure arrays need a positive number.
            int number = -1;

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name == "number")
                {
                    try
                    {
                        number = Convert.ToInt32(attribute.Value);
                        break;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Constants.XML_PARSING_ERROR_MESSAGE);
                        return -1;
                    }
                }
            }
            return number;
        }

        public static string[] TimeStepStrings(int substructureNumber)
        {
            // As with the other accessors, the index is the substructure number minus one, and the
            // result ends with an empty element produced by the trailing comma.
            return timeStepStrings[substructureNumber - 1].Split(',');
        }

        public static string[] SoilCurvePileStrings(int substructureNumber)
        {
            return soilCurvePileStrings[substructureNumber - 1].Split(',');
        }

        public static string[] PileGroupCoordinatesString(int substructureNumber)
        {
            return pileStrings[substructureNumber-1].Split(',');
        }

        /// <summary>
        /// Reads the contents of a Pile Geometry Segment from the xml file, specific to the substructureNumber
        /// returns all segments associated with this substructure
        /// </summary>
        public static string[] PileGeometrySegmentString(int substructureNumber)
        {
            // Rebuilds both segment lists when the flag is false; ChangeXmlFile sets it true after
            // its own build, so normally this reads the stored list.
            if(pileGeoSegmentCountUpdated == false)
            {
                UpdateSegmentCount();
                pileGeoSegmentCountUpdated = true;
            }

            // For a stored list of All segments, Segment 1 and Segment 2 with a trailing comma,
            // Split returns four items, the last one empty.
            return pileGeometrySegmentString[substructureNumber-1].Split(',');
        }

        /// <summary>
        /// Reads the contents of a Pier Geometry Segment from the xml file, specific to the substructureNumber
        /// returns all segments associated with this substructure
        /// </summary>
        public static string[] PierGeometrySegmentString(int substructureNumber)
        {
            // Shares UpdateSegmentCount with the pile accessor, so either call refreshes both
            // lists but sets only its own flag.
            if (pierGeoSegmentCountUpdated == false)
            {
                UpdateSegmentCount();
                pierGeoSegmentCountUpdated = true;
            }
            
            return pierGeometrySegmentString[substructureNumber-1].Split(',');
        }

        public static string[] InteractionDiagramStrings(int substructureNumber)
        {
            return interactionDiagramStrings[substructureNumber - 1].Split(',');
        }

        public static string[] LoadCombinationsStrings(int substructureNumber)
        {
            return loadCombinationsStrings[substructureNumber - 1].Split(',');
        }

        public static string[] LoadResultsSegmentStrings(int substructureNumber)
        {
            return loadResultsSegmentStrings[substructureNumber - 1].Split(',');
        }

        private static void UpdateLoadResultsSegments()
        {
            // Selects STRUCTURE_INTERNAL_FORCES elements; only those exactly four levels below a
            // SUBSTRUCTURE element are used.
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName("STRUCTURE_INTERNAL_FORCES");

            for (int i = 0; i < substructureCount; i++)
            {
                loadResultsSegmentStrings[i] = "";
            }

            int substructureNumber;
            string s = "";
            int segmentNumber;

            foreach (XmlNode node in nodeList)
            {

                if(node.ParentNode.ParentNode.ParentNode.ParentNode.Name== "SUBSTRUCTURE")
                {
                    
                    substructureNumber = GetNumberAttribute(node.ParentNode.ParentNode.ParentNode.ParentNode);
                    
                    // Only the first matching element for each substructure builds its list; later
                    // ones are skipped because the entry is no longer empty.
                    if(loadResultsSegmentStrings[substructureNumber-1] == "")
                    {
                        s = "All components,";

                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            try
                            {
                                // A child with no usable number gives 0 or less, including -1 from
                                // the catch, and is then listed by element name only; a child
                                // named X with number 2 becomes X 2, and one without becomes X.
                                segmentNumber = GetNumberAttribute(childNode);
                            }
                            catch (Exception ex)
                            {
                                segmentNumber = -1;
                            }
                            
                            if (segmentNumber > 0)
                            {
                                s += childNode.Name + " " + segmentNumber + ",";
                            }
                            else
                            {
                                s += childNode.Name + ",";
                            }
                        }
                        // The whole list, including the All components entry, passes through
                        // PostProcessor.NameReplacement before it is stored.
                        s = PostProcessor.NameReplacement(s);

                        loadResultsSegmentStrings[substructureNumber-1] = s;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the list of load combinations from the xml file, shared by all substructures
        /// </summary>
        private static void UpdateLoadCombinations()
        {
            XmlNodeList loadCombination = xmlDoc.GetElementsByTagName("LOAD_COMBINATION");

            if (loadCombination.Count > 0)
            {
                // The count is the number attribute of the last sibling of the first
                // LOAD_COMBINATION, so the list runs from 1 to that number regardless of gaps; a
                // last number of 3 gives three LOAD_COMBINATION entries after the all entry.
                int numberOfCombinations = GetNumberAttribute(loadCombination[0].ParentNode.LastChild);
                string s = Constants.ALL_LOAD_COMBINATIONS + ",";

                for (int i = 1; i <= numberOfCombinations; i++)
                {
                    s += Constants.LOAD_COMBINATION + " " + i + ",";
                }

                // Every substructure gets the same list.
                for (int i = 0; i < substructureCount; i++)
                {
                    loadCombinationsStrings[i] = s;
                }
            }
            else
            {
                // With no combinations each entry is empty, so the accessor returns a single empty
                // string.
                for (int i = 0; i < substructureCount; i++)
                {
                    loadCombinationsStrings[i] = "";
                }
            }
        }
        
        /// <summary>
        /// Reads the Interaction Diagrams from the xml file for every substructure
        /// </summary>
        private static void UpdateInteractionDiagrams()
        {
            XmlNodeList interactionNodes = xmlDoc.GetElementsByTagName("INTERACTION_DIAGRAM_DATA");
            
            for(int i = 0; i < substructureCount; i++)
            {
                interactionDiagramStrings[i] = "";
            }
            int substructureNumber;
            int numberOfDiagrams = 0;
            foreach (XmlNode node in interactionNodes)
            {
                if (node.ParentNode.Name == "SUBSTRUCTURE")//This node's parent is the substructure node
                {
                    substructureNumber = GetNumberAttribute(node.ParentNode);
                    // Only the first INTERACTION_DIAGRAM_DATA found directly under each
                    // substructure is used.
                    if (interactionDiagramStrings[substructureNumber-1] == "")
                    {
                        //Getting the largest diagram number by the last node's number attribute
                        numberOfDiagrams = GetNumberAttribute(node.LastChild);

                        interactionDiagramStrings[substructureNumber - 1] = "All diagrams,";
                        // A last child numbered 3 gives All diagrams, Diagram 1, Diagram 2 and
                        // Diagram 3; a missing number gives -1, which leaves only the All diagrams
                        // entry.
                        for (int j = 1; j<= numberOfDiagrams; j++)
                        {
                            interactionDiagramStrings[substructureNumber - 1] += "Diagram "+j + ",";
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Reads the Soil Curve Piles from the xml file for every substructure
        /// </summary>
        private static void UpdateSoilCurvePileStrings()
        {
            int substructureNumber;
            XmlNode node;
            for(int i = 0; i < substructureCount; i++)
            {
                soilCurvePileStrings[i] = "";
            }

            XmlNodeList piles = xmlDoc.GetElementsByTagName("PILE");

            foreach (XmlNode innerNode in piles)
            {
                // Only PILE elements whose grandparent is SOIL_CURVE_DATA and whose
                // great-grandparent is a SUBSTRUCTURE are listed.
                if(innerNode.ParentNode.ParentNode.Name == "SOIL_CURVE_DATA")
                {
                    node = innerNode.ParentNode.ParentNode.ParentNode;
                    if (node.Name == "SUBSTRUCTURE")//This node's parents are substructure
                    {
                        substructureNumber = GetNumberAttribute(node);

                        if (soilCurvePileStrings[substructureNumber - 1] == "")
                        {
                            soilCurvePileStrings[substructureNumber - 1] = "All piles,";
                        }
                        string newString = "Pile " + GetNumberAttribute(innerNode)+",";
                        // Unlike the other lists, this one collects entries from every matching
                        // PILE and drops duplicates, so each pile appears once, in document order.
                        if(soilCurvePileStrings[substructureNumber-1].Contains(newString) == false)
                        {
                            soilCurvePileStrings[substructureNumber-1] += newString;
                        }
                        
                    }
                }
            }
        }


        /// <summary>
        /// Reads the piles of each pile group from the xml file for every substructure
        /// </summary>
        private static void UpdatePileGroupCoordinates()
        {
            int substructureNumber;
            for (int i = 0; i < substructureCount; i++)
            {
                pileStrings[i] = "";
            }
            XmlNodeList piles = xmlDoc.GetElementsByTagName("PILES");
            int numberOfPiles;



            foreach (XmlNode node in piles)
            {
                // PILES must sit directly in a PILE_GROUP, which must sit directly in a
                // SUBSTRUCTURE.
                if (node.ParentNode.Name == "PILE_GROUP")
                {
                    if (node.ParentNode.ParentNode.Name == "SUBSTRUCTURE")//This node's parent is the structure node
                    {
                        substructureNumber = GetNumberAttribute(node.ParentNode.ParentNode);
                        
                        // Only the first pile group found for each substructure sets its list.
                        if (pileStrings[substructureNumber -1] == "")
                        {
                            pileStrings[substructureNumber - 1] = "All piles,";
                            // The pile count is the text of the PILES element's first child; a
                            // value of 4 gives All piles, then Pile 1 to Pile 4, and non-numeric
                            // text throws to the catch in ChangeXmlFile.
                            numberOfPiles = Convert.ToInt32(node.FirstChild.Value);

                            for (int j = 1; j <= numberOfPiles; j++)
                            {
                                pileStrings[substructureNumber - 1] += "Pile " + j + ",";
                            }
                        }
                    }
                }
            }
            return;
        }
        
        /// <summary>
        /// Returns all load cases associated with this substructure
        /// </summary>
        public static string[] LoadCaseDataStrings(int substructureNumber)
        {
            return loadCaseDataStrings[substructureNumber - 1].Split(',');
        }

        /// <summary>
        /// Builds the list of time steps from the xml file, shared by all substructures
        /// </summary>
        private static void UpdateTimeSteps()
        {
            // Integer division spreads all TIME_STEP elements evenly over the substructures; 20
            // elements and 2 substructures give 10.
            int timeStepCount = xmlDoc.GetElementsByTagName("TIME_STEP").Count /substructureCount;
            string s = "All time steps,";
            // The loop includes both 0 and timeStepCount, so a count of 10 lists Time step 0 to
            // Time step 10, eleven entries after All time steps.
            for(int i = 0; i <= timeStepCount; i++)
            {
                s += "Time step " + i + ",";
            }
            for(int i = 0; i<substructureCount; i++)
            {
                timeStepStrings[i] = s;
            }
        }

        /// <summary>
        /// Reads the contents of Load Case Data from the xml file for every substructure
        /// </summary>
        private static void UpdateLoadCaseData()
        {
            XmlNodeList loadCaseNodes = xmlDoc.GetElementsByTagName("NODAL_LOAD");
            int substructureNumber;
            
            for (int i = 0; i < substructureCount; i++)
            {
                loadCaseDataStrings[i] = "";
            }

            foreach (XmlNode node in loadCaseNodes)
            {
                // Accepts NODAL_LOAD elements two levels under a LOAD_CASE_DATA whose parent is a
                // SUBSTRUCTURE; the first one for each substructure builds the list.
                if(node.ParentNode.ParentNode.Name == "LOAD_CASE_DATA" && node.ParentNode.ParentNode.ParentNode.Name =="SUBSTRUCTURE")
                {
                    substructureNumber = GetNumberAttribute(node.ParentNode.ParentNode.ParentNode);
                    if (loadCaseDataStrings[substructureNumber-1] == "")
                    {
                        loadCaseDataStrings[substructureNumber - 1] = Constants.ALL_LOAD_CASES + ",";
                        int numberOfLoadCases = 0;

                        // The case count is the case attribute of the last child of the
                        // NODAL_LOAD's parent; case 5 gives Load case 1 to Load case 5, and a
                        // missing attribute leaves only the all-cases entry.
                        foreach(XmlAttribute attribute in node.ParentNode.LastChild.Attributes)
                        {
                            if(attribute.Name =="case")
                            {
                                numberOfLoadCases = Convert.ToInt32(attribute.Value);
                                break;
                            }
                        }

                        for (int i = 1; i <= numberOfLoadCases; i++)
                        {
                            loadCaseDataStrings[substructureNumber - 1] += "Load case " + i + ",";
                        }
                    }
                }
            }
        }

        private static void UpdateSegmentCount()
        {
            // Clears both lists for the current substructure count before any segment is added.
            for(int i = 0; i < substructureCount; i++)
            {
                pierGeometrySegmentString[i] = "";
                pileGeometrySegmentString[i] = "";
            }

            int substructureNumber;

            XmlNodeList segmentNodes = xmlDoc.GetElementsByTagName("SEGMENT");
            int segmentNumber;
            string[] stringArray;
            substructureNumber = 0;
            segmentNumber = 0;
            
            foreach (XmlNode innerNode in segmentNodes)
            {
                // The entries list segment numbers as they appear in the document.
                segmentNumber = GetNumberAttribute(innerNode);
                
                // A parent named PILE_GEOMETRY marks a pile segment whose grandparent is the
                // substructure; otherwise a grandparent named PIER_GEOMETRY marks a pier segment,
                // with the substructure one level higher. The pile test runs first.
                if(innerNode.ParentNode.Name == "PILE_GEOMETRY")
                {
                    stringArray = pileGeometrySegmentString;
                    substructureNumber = GetNumberAttribute(innerNode.ParentNode.ParentNode);
                }
                else if(innerNode.ParentNode.ParentNode.Name == "PIER_GEOMETRY")
                {
                    stringArray = pierGeometrySegmentString;
                    substructureNumber = GetNumberAttribute(innerNode.ParentNode.ParentNode.ParentNode);
                }
                else{
                    continue;//Skips a segment that is not pile or pier geometry
                }

                if (stringArray[substructureNumber - 1] == "")
                {
                    stringArray[substructureNumber - 1] = "All segments,";//Substructure gets all segments option
                }
                // Segments are appended without removing repeats; pile segments 1 and 2 in
                // substructure 1 give All segments, Segment 1 and Segment 2 in entry 0.
                stringArray[substructureNumber - 1] +=  "Segment " + segmentNumber + ",";
            }
        }
        
        public static int TotalSubstructure()
        {
            // Follows the same rule as TotalSuperstructure: the result is the highest number
            // attribute, and the scan runs only while the flag is false. Unlike that method, a
            // failure of the document query is not caught here.
            if(substructureCountUpdated == false)
            {
                int count = 0;
                substructureNodes = xmlDoc.GetElementsByTagName("SUBSTRUCTURE");

                foreach (XmlNode node in substructureNodes)
                {
                    foreach (XmlAttribute attribute in node.Attributes)
                    {
                        if (attribute.Name == "number")
                        {
                            int value = 0;
                            try
                            {
                                value = Convert.ToInt32(attribute.Value);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(Constants.XML_PARSING_ERROR_MESSAGE);
                                break;
                            }

                            if (value > count)
                            {
                                count = value;
                            }
                        }
                    }
                }
                return count;
            }
            return substructureCount;
        }

        public static XmlReader MakeXmlReader(string xmlFile)
        {
            // Each call wraps the given string in a new StringReader, so readers never share a
            // position.
            return XmlReader.Create(new StringReader(xmlFile));
        }

        /// <summary>
        /// Finds the directory in a file path
        /// </summary>
        public static string DirName(string path)
        {
            // The greedy first group takes everything up to the last backslash and the second
            // group takes the rest; C:\folder\test.txt gives C:\folder\ with the trailing
            // backslash kept. A path with no backslash does not match and comes back unchanged.
            Regex rx = new Regex(@"(.*\\)([^\\]*$)");
            return rx.Replace(path, "$1");
        }

        //Function to get the file name, with its extension, from a path
        //e.g. C:\folder\test.txt will return test.txt
        public static string BaseName(string path)
        {
            // Uses the same pattern as DirName but keeps the part after the last backslash;
            // forward slashes are not treated as separators, and a path with no backslash is
            // returned whole.
            Regex rx = new Regex(@"(.*\\)([^\\]*$)");
            return rx.Replace(path, "$2");
        }
        #endregion


    }
}
