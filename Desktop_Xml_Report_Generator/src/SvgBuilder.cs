using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;


namespace Desktop_Xml_Report_Generator
{
    /// <summary>
    /// Renders the selected substructure diagrams to SVG using one compiled XSLT that receives the
    /// substructure number and form name as parameters.
    /// </summary>
    public static class SvgBuilder
    {
        public static XslCompiledTransform svg_xsl;
        static bool xsl_loaded = false;

        public static void Init()
        {
            svg_xsl = new XslCompiledTransform();
            // Loads the stylesheet from the embedded svg.xsl. Build writes nothing until Init
            // has run.
            svg_xsl.Load(XmlReader.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream("Desktop_Xml_Report_Generator.Resources.svg.xsl")));
            xsl_loaded = true;
        }

        private static void Write_SVG(XmlReader xml_reader, string targetDirectory, string fileName, string gSubstructure, string formName)
        {

            var buf = Create_SVG(xml_reader, gSubstructure, formName);

            System.IO.File.WriteAllBytes(targetDirectory + fileName, buf);
        }


        public static void Build()
        {
            string fileName;
            string substructureNumber;
            string xsltFormName;

            if (xsl_loaded == true)
            {
                string svgPath;
                svgPath = XmlFile.reportDirectory + "svg\\"+ XmlFile.projectName;

                // k is zero-based here, while file names and XmlFile lookups use k + 1.
                for (int k = 0; k < AllSubstructures.NumberOfSubstructures; k++)
                {
                    if (AllSubstructures.parameterArray[k].isToggled)
                    {
                        substructureNumber = (k + 1).ToString();//The string version of the substructure number
                        if (AllSubstructures.parameterArray[k].interactionSVG)
                        {
                            fileName = svgPath + "_InteractionDiagram" + substructureNumber + ".svg";
                            xsltFormName = "Interaction";
                            // Each diagram kind needs its own reader, because the transform
                            // consumes the reader passed to it.
                            WriteInteractionDiagrams(Create_SVG(XmlFile.GetXmlReader(), substructureNumber, xsltFormName), fileName, k + 1);
                        }
                        if (AllSubstructures.parameterArray[k].pierGeoSVG)
                        {
                            
                            fileName = svgPath + "_PierXSection" + substructureNumber + ".svg";
                            xsltFormName = "PierGeo";
                            WritePierGeoCrossSectionDiagrams(Create_SVG(XmlFile.GetXmlReader(), substructureNumber, xsltFormName), fileName, k + 1);
                        }
                        if (AllSubstructures.parameterArray[k].pileGeoSVG)
                        {
                            fileName = svgPath + "_PileXSection" + substructureNumber + ".svg";
                            xsltFormName = "PileGeo";
                            WritePileGeoCrossSectionDiagrams(Create_SVG(XmlFile.GetXmlReader(), substructureNumber, xsltFormName), fileName, k + 1);
                        }
                    }
                }
            }
           
        }

        //Iterates through the diagrams and only displays the selected one
        //The default display mode for all the diagrams is hidden
        //Every diagram has a unique id which acts as an index
        //Number of diagrams is the number of g nodes in the xml
        public static void WriteSVG(byte[] svgBytes, string fileName, int substructureNumber, int numberOfDiagrams)
        {
            XmlDocument[] xmlDocumentArray = new XmlDocument[numberOfDiagrams];
            XmlNodeList[] xmlNodeListArray = new XmlNodeList[numberOfDiagrams];
            // Each document is parsed separately from the same bytes, so hiding nodes in one copy
            // leaves the others untouched.
            for (int i = 0; i < numberOfDiagrams; i++)
            {
                xmlDocumentArray[i] = new XmlDocument();
                xmlDocumentArray[i].PreserveWhitespace = false;
                using (MemoryStream ms = new MemoryStream(svgBytes))
                {
                    xmlDocumentArray[i].Load(ms);
                }
            }
            for (int i = 0; i < numberOfDiagrams; i++)
            {
                xmlNodeListArray[i] = xmlDocumentArray[i].GetElementsByTagName("g");
            }

            int parameter = -1;
            string value = "";

            for (int doc = 1; doc <= numberOfDiagrams; doc++)
            {

                foreach (XmlNode node in xmlNodeListArray[doc-1])
                {
                    bool node_is_target = false;
                    bool isDiagramNode = false;
                    foreach (XmlAttribute attribute in node.Attributes)
                    {
                        if (attribute.Name == "id")
                        {
                            
                            value = attribute.Value;
                            
                            try
                            {
                                // isDiagramNode starts false for each g element, so one with no id
                                // attribute is never taken for a diagram.
                                parameter = Convert.ToInt32(value);
                                isDiagramNode = true;
                            }
                            catch
                            {
                                isDiagramNode = false;
                                continue;

                                //Nothing needs to be done here, not all attributes with the name id
                                //are integers
                                //pier1PileGeometry1 is an example of a string in the id
                            }
                            
                            if (parameter == doc)
                            {

                                node_is_target = true;
                            }
                        }
                    }

                    // Assumes a style attribute already exists. A target diagram without one stays
                    // at whatever display the stylesheet gave it.
                    if(node_is_target == true)//User wants to display a diagram
                    {
                        foreach (XmlAttribute attribute in node.Attributes)
                        {
                            if(attribute.Name=="style")
                            {
                                attribute.Value = "display:visible;";//Change the default style to hidden to visible 
                                break;
                                
                            }
                        }
                    }
                    else if(isDiagramNode == true)//This is a diagram node, but the user does not have it selected in the GUI
                    {
                        // RemoveAll clears the children and attributes of a non-selected diagram
                        // but keeps the empty g element.
                        node.RemoveAll();
                    }
                }
            }

            string reportFilePath;

            // Each diagram is saved twice: once under the report svg folder and once next to the
            // model file.
            reportFilePath = XmlFile.xmlFileDirectory + XmlFile.BaseName(fileName);
            // Strips the ".svg" extension so each diagram gets a suffix, for example
            // "Bridge_PierXSection2_d3.svg".
            fileName = fileName.Remove(fileName.Length-4,4);
            reportFilePath = reportFilePath.Remove(reportFilePath.Length - 4, 4);
            for (int i = 0; i < numberOfDiagrams; i++)
            {
                xmlDocumentArray[i].Save(fileName+ "_d"+(i+1) + ".svg");
                xmlDocumentArray[i].Save(reportFilePath + "_d" + (i + 1)+ ".svg");
            }
        }
        
        public static void WritePileGeoCrossSectionDiagrams(byte[] svgBytes, string fileName, int substructureNumber)
        {
            //The segment count corresponds to the number of pile geometry siagrams since all geometry diagarms apply to all piles
            int numberOfDiagrams = XmlFile.PileGeometrySegmentString(substructureNumber).Length - 1;

            WriteSVG(svgBytes, fileName, substructureNumber, numberOfDiagrams);

        }

        public static void WritePierGeoCrossSectionDiagrams(byte[] svgBytes, string fileName, int substructureNumber)
        {
            //The segment count corresponds to the number of pier geometry diagrams
            int numberOfDiagrams = XmlFile.PierGeometrySegmentString(substructureNumber).Length - 1;

            WriteSVG(svgBytes, fileName, substructureNumber, numberOfDiagrams);
        }

        public static void WriteInteractionDiagrams(byte[] svgBytes, string fileName, int substructureNumber)
        {
            //The number of interaction diagrams of this substructure
            int numberOfDiagrams = XmlFile.InteractionDiagramStrings(substructureNumber).Length - 1;

            WriteSVG(svgBytes, fileName, substructureNumber, numberOfDiagrams);
        }

        private static byte[] Create_SVG(XmlReader xml_reader, string gSubstructure, string formName)
        {
            string xhtml = "";

            // A null reader produces an empty buffer.
            if (xml_reader != null)
            {
                XsltArgumentList argList = new XsltArgumentList();

                argList.AddParam("Substructure", "", gSubstructure);
                argList.AddParam("FormName", "", formName);

                using (StringWriter sw = new StringWriter())
                {
                    // The stylesheet parameters Substructure and FormName choose which
                    // substructure and diagram kind the output contains.
                    svg_xsl.Transform(xml_reader, argList, sw);
                    xhtml = sw.ToString();
                }
            }

            return GetBuffer(xhtml);
        }

        private static byte[] GetBuffer(string content)
        {
            return Encoding.UTF8.GetBytes(content);
        }
    }
}
