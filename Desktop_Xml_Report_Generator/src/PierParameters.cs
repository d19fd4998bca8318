/*
 * Keeps the report selection strings for one pier and edits them as checkboxes and number fields
 * change. ToggleParameterIdString is the entry point. The first time a section is used, it seeds
 * that section's ID string with a default pattern. It then rewrites the number after a one-letter
 * code through ChangeNumber, or flips one digit after a code through ToggleBit. After each edit it
 * recomputes the section's SubIncs and updates the Text and SVG includes of the sections with
 * graphics, all built from Substructure at that moment. ExportParameters passes the non-empty
 * strings and an xmlFileName to an XSLT transform.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Xsl;

namespace Desktop_Xml_Report_Generator
{
    /// <summary>
    /// Unlike Parameters, every field here belongs to one instance, so the selections of each Pier
    /// change independently.
    /// </summary>
    class PierParameters
    {
        /* STRING CONVENTIONS
         CD: CheckBox Code
         
         PileGeoIDString:       S [D]  C [D1 D2]  B
         PileGroupIDString:     P [D]  C [D1 D2]  B
         PierGeoIDString:       C [D1 D2]  S [D]  B
         SoilCurveIDString:     C [D1 D2]  P [D]  B
         LoadDataIDString:      C [D1 D2]  L [D]  B
         DynLoadFuncIDString:   C [D1 D2]
         LoadCombIDString:      C [D1 D2]
         LoadResultsIDString:   L [D]  P [D]  T [D]  C [D]  C [D1 D2] B
         InteractionDiagramDataIDString:  D [D]  C [D1 D2]
         OutputSummaryIDString:           C [D1 D2]  */

        // Set of parameters for each pier
        // Booleans
        public bool isToggled = false;
        /// <summary>
        /// The three SVG flags record whether a section's graphic include is on, and they decide
        /// whether the next toggle of CD digit 2 fills or clears it. isToggled, above, becomes true
        /// on any toggle call, and ResetIdStrings leaves it as it is.
        /// </summary>
        public bool pierGeoSVG = false;
        public bool pileGeoSVG = false;
        public bool interactionSVG = false;
        
        // ID strings
        public string PileGeoIDString = "";
        /// <summary>
        /// Each ID string stays empty until its section is first toggled. An empty string is
        /// skipped by ExportParameters.
        /// </summary>
        public string PileGroupIDString = "";        
        public string PierGeoIDString = "";       
        public string SoilCurveIDString = "";        
        public string LoadDataIDString = "";        
        public string DynLoadFuncIDString = "";       
        public string LoadCombIDString = "";        
        public string LoadResultsIDString = "";        
        public string InteractionDiagramDataIDString = "";       
        public string OutputSummaryIDString = "";

        // Branches of SubIncs --> setIncludes attributes
        public string PileGeoSubIncs = "";
        /// <summary>
        /// Each SubIncs holds this pier's Substructure followed by a comma while a digit in the run
        /// right after CD is 1, and is empty otherwise.
        /// </summary>
        public string PileGroupSubIncs = "";
        public string PierGeoSubIncs = "";
        public string SoilCurveSubIncs = "";
        public string LoadDataSubIncs = "";
        public string DynLoadFuncSubIncs = "";
        public string LoadCombSubIncs = "";
        public string LoadResultsSubIncs = "";
        public string InteractionDiagramDataSubIncs = "";
        public string OutputSummarySubIncs = "";

        // IDs for including SVG graphics
        public string PileGeoTextIncs = "";
        /// <summary>
        /// Only PileGeo, PierGeo and InteractionDiagramData have Text and SVG includes, driven by
        /// CD digits 1 and 2.
        /// </summary>
        public string PileGeoSVGIncs = "";
        public string PierGeoTextIncs = "";
        public string PierGeoSVGIncs = "";
        public string InteractionDiagramDataTextIncs = "";
        public string InteractionDiagramDataSVGIncs = "";
        /// <summary>
        /// Substructure names this pier in every include and survives ResetIdStrings. This class
        /// only clears and exports totalSubstructure.
        /// </summary>
        public string Substructure = "";
        public string totalSubstructure = "";

        /// <summary>
        /// Replaces the digits after the first occurrence of code with newValue and keeps
        /// everything before and after. The digit scan starts one character past the code's start,
        /// so code must be a single letter. Example: S0CD00CB00000 with code S and newValue 3 gives
        /// index 0; index2 moves past the 0 to 2, where C stops it, and the result is
        /// S3CD00CB00000. A run of several digits, such as S12, is replaced whole.
        /// </summary>
        static string ChangeNumber(string idString, string code, int newValue)
        {
            int index = idString.IndexOf(code);
            int index2 = index + 1;
            // Subtracting '0' maps '0'..'9' to 0..9; letters map above 9 and stop the scan.
            // Characters below '0' also give a value under 9, so they are read as digits too.
            while (idString[index2] - '0' <= 9)
            {
                index2++;
                if (index2 > idString.Length)
                {
                    break;
                }
            }
            // The loop copies the characters before index into newString and those from index2
            // onward into trim. This drops the old code and its digits, and newCode then goes
            // between the two parts.
            string newString = "";
            string newCode = code + newValue;
            string trim = "";
            for (int i = 0; i < idString.Length; i++)
            {
                if (i >= index)
                {
                    if (i < index2)
                    {
                        continue;
                    }
                }
                if (i < index)
                {
                    newString += idString[i];
                }
                else if (i >= index2)
                {                    
                    trim += idString[i];
                }

            }
            return newString + newCode + trim;
        }

        /// <summary>
        /// Sets the character at the 1-based position number after code. With the default newValue
        /// of -1 it flips that character; otherwise it writes newValue as a digit. Example:
        /// S0CD00CB00000 with code CD and number 2 splits into S0 and 00CB00000, the second 0
        /// becomes 1, and the result is S0CD01CB00000.
        /// </summary>
        static string ToggleBit(string idString, string code, int number, int newValue = -1)
        {
            Regex rx = new Regex(code);
            string[] split = rx.Split(idString);
            // code is used as a regex pattern, and two pieces mean it matched exactly once; no
            // match, or several, returns idString unchanged.
            if (split.Length == 2)
            {
                string preSplit = split[0];
                string postSplit = split[1];
                char key = postSplit[number - 1];
                if (newValue == -1)
                {
                    // Only 0 counts as off, so a 1 or any other character at that position becomes
                    // 0.
                    if (key == '0') key = '1';
                    else key = '0';
                }
                else
                {
                    // newValue must be a single digit 0..9; adding '0' turns it into the matching
                    // character.
                    key = (char)(newValue + '0');
                }
                // Remove and then Insert at the same index swap exactly one character, so the
                // length of the string stays the same.
                postSplit = postSplit.Remove(number - 1, 1);
                postSplit = postSplit.Insert(number - 1, key.ToString());
                // Split drops the matched text, so code is put back between the two halves.
                idString = preSplit + code + postSplit;
            }
            return idString;
        }

        /// <summary>
        /// Applies one checkbox or number change to the section named by Parameter.
        /// binaryDigitIndex serves two roles: for a one-letter numeric code it is the new number
        /// written by ChangeNumber, and for a letter-pair code such as CD it is the 1-based digit
        /// position that ToggleBit flips. Each handled section recomputes its SubIncs after the
        /// edit, so SubIncs matches the ID string once the call returns. A name the switch does not
        /// handle only sets isToggled.
        /// </summary>
        public void ToggleParameterIdString(string Parameter, string parameterCode, int binaryDigitIndex)
        {
            isToggled = true;
            int newValue = binaryDigitIndex;  // code being toggled is CD1(2) => on/off

            // lambda for toggling one digit after this pier's code
            Func<string, string> toggle = (idString) => { return ToggleBit(idString, parameterCode, binaryDigitIndex); };
            // lambda for changing the number after this pier's code
            Func<string, string> numberChange = (idString) => { return ChangeNumber(idString, parameterCode, newValue); };
            // lambda to produce setIncludes text attribute
            Func<string, string, string> includes = (dummy, idString) =>
            {
                // The result depends only on the run of 0 and 1 digits right after the first CD.
                // It returns this pier's entry as soon as one of them is 1, and an empty string if
                // the run ends first. For S0CD01CB00000 it reads 0, then 1, and returns the entry.
                // For CD00S0CB000000 it reads 0 and 0, then stops at S and returns empty.
                string line = Substructure + ",";
                for (int h = idString.IndexOf("CD") + 2; h < idString.Length; h++)
                {
                    if (idString[h] == '1')
                    {
                        return line;
                    }
                    else if (idString[h] != '0' && idString[h] != '1')
                    {
                        break;
                    }
                }
                return "";
            };
            // Switches an include between empty and this pier's entry. It returns empty only when
            // the current value already equals that entry, so any other value, including another
            // pier's entry, is replaced by this pier's.
            Func<string, string> removeThis = (currentIncs) => { return (currentIncs != Substructure + ",") ? Substructure + "," : ""; };
            switch (Parameter)
            {
                case "PileGeo":  // PileGeoIDString:       S [D]  C [D1 D2]  B
                    if (PileGeoIDString == "")
                    {
                        // Every seed pattern holds only 0 digits, so a section starts with nothing
                        // selected, and its first edit is applied to this pattern.
                        PileGeoIDString = "S0CD00CB00000";
                    }
                    // S is the only numeric code here. Any other code, for example CB, reaches the
                    // else branch and flips a digit after it, but only CD also updates the Text
                    // and SVG includes.
                    if (parameterCode == "S")
                    {
                        PileGeoIDString = numberChange(PileGeoIDString);
                    }
                    else  // "CD"
                    {
                        PileGeoIDString = toggle(PileGeoIDString);
                        if (parameterCode == "CD")
                        {
                            // Digit 1 after CD drives the text include through removeThis, so the
                            // include switches on each toggle unless other code has written it in
                            // between.
                            if (binaryDigitIndex == 1)
                            {
                                PileGeoTextIncs = removeThis(PileGeoTextIncs);
                            }
                            else if (binaryDigitIndex == 2)
                            {
                                // Digit 2 drives the SVG include through the pileGeoSVG flag.
                                // Turning it on sets the include to this pier's entry, or clears
                                // it if it already held that entry. Turning it off always clears
                                // it. The flag, not the digit, sets the direction, and
                                // ResetIdStrings keeps the two in step by clearing both.
                                if (!pileGeoSVG)
                                {
                                    pileGeoSVG = true;
                                    PileGeoSVGIncs = removeThis(PileGeoSVGIncs);
                                }
                                else
                                {
                                    pileGeoSVG = false;
                                    PileGeoSVGIncs = "";
                                }
                            }
                        }
                    }
                    // SubIncs is recomputed after a number change as well, so it always reflects
                    // the CD digits of the current string.
                    PileGeoSubIncs = includes("PileGeo", PileGeoIDString);
                    break;

                case "PileGroup":  // PileGroupIDString:     P [D]  C [D1 D2]  B
                    if (PileGroupIDString == "")
                    {
                        // This seed has one digit after CD, so includes reads that digit and then
                        // stops at the C of CB.
                        PileGroupIDString = "P0CD0CB00000000000000";
                    }
                    if (parameterCode == "P")
                    {
                        PileGroupIDString = numberChange(PileGroupIDString);
                    }
                    else  // "CD"
                    {
                        PileGroupIDString = toggle(PileGroupIDString);
                    }
                    PileGroupSubIncs = includes("PileGroup", PileGroupIDString);
                    break;

                case "PierGeo":  // PierGeoIDString:       C [D1 D2]  S [D]  B
                    if (PierGeoIDString == "")
                    {
                        // CD comes first here, so ToggleBit and includes work on the digits at the
                        // front, and the number follows S after them.
                        PierGeoIDString = "CD00S0CB000000";
                    }
                    if (parameterCode == "S")
                    {
                        PierGeoIDString = numberChange(PierGeoIDString);
                    }
                    else  // "CD"
                    {
                        PierGeoIDString = toggle(PierGeoIDString);
                        if (parameterCode == "CD")
                        {
                            if (binaryDigitIndex == 1)
                            {
                                PierGeoTextIncs = removeThis(PierGeoTextIncs);
                            }
                            else if (binaryDigitIndex == 2)
                            {
                                if (!pierGeoSVG)
                                {
                                    pierGeoSVG = true;
                                    PierGeoSVGIncs = removeThis(PierGeoSVGIncs);
                                }
                                else
                                {
                                    pierGeoSVG = false;
                                    PierGeoSVGIncs = "";
                                }
                            }
                        }
                    }
                    PierGeoSubIncs = includes("PierGeo", PierGeoIDString);
                    break;

                case "SoilCurve":  // SoilCurveIDString:   C [D1 D2]  P [D]  B
                    if (SoilCurveIDString == "")
                    {
                        // From this seed, toggling CD digit 1 switches SoilCurveSubIncs between
                        // empty and this pier's entry, and P holds the number after it.
                        SoilCurveIDString = "CD0P0CB00000000";
                    }
                    if (parameterCode == "P")
                    {
                        SoilCurveIDString = numberChange(SoilCurveIDString);
                    }
                    else  // "CD"
                    {
                        SoilCurveIDString = toggle(SoilCurveIDString);
                    }
                    SoilCurveSubIncs = includes("SoilCurve", SoilCurveIDString);
                    break;

                case "LoadData":  // LoadDataIDString:      C [D1 D2]  L [D]  B
                    if (LoadDataIDString == "")
                    {
                        // L holds the number after the single CD digit, and its seed has the same
                        // shape as the SoilCurve one.
                        LoadDataIDString = "CD0L0CB00000";
                    }
                    if (parameterCode == "L")
                    {
                        LoadDataIDString = numberChange(LoadDataIDString);
                    }
                    else  // "CD"
                    {
                        LoadDataIDString = toggle(LoadDataIDString);
                    }
                    LoadDataSubIncs = includes("LoadData", LoadDataIDString);
                    break;

                case "DynLoadFunc":  // DynLoadFuncIDString:   C [D1 D2]
                    if (DynLoadFuncIDString == "")
                    {
                        // DynLoadFunc has no numeric code, so every call flips a digit. From CD0,
                        // digit 1 gives CD1 and sets its SubIncs to this pier's entry.
                        DynLoadFuncIDString = "CD0";
                    }
                    DynLoadFuncIDString = toggle(DynLoadFuncIDString);
                    DynLoadFuncSubIncs = includes("DynLoadFunc", DynLoadFuncIDString);
                    break;

                case "LoadComb":  // LoadCombIDString:      C [D1 D2]
                    if (LoadCombIDString == "")
                    {
                        LoadCombIDString = "CD0";
                    }
                    LoadCombIDString = toggle(LoadCombIDString);
                    LoadCombSubIncs = includes("LoadComb", LoadCombIDString);
                    break;

                case "LoadResults":  // LoadResultsIDString:  L [D]  P [D]  T [D]  C [D]  C [D1 D2] B
                    if (LoadResultsIDString == "")
                    {
                        LoadResultsIDString = "L0P0T0C0CD0CB00000000000000";
                    }
                    // IndexOf finds the first match, so code C edits the count after the C that
                    // sits before CD, never the C of CD or CB. With the seed and newValue 5, index
                    // is 6 and the result is L0P0T0C5CD0CB00000000000000.
                    if (parameterCode == "L" || parameterCode == "P" || parameterCode == "T" || parameterCode == "C")
                    {
                        LoadResultsIDString = numberChange(LoadResultsIDString);
                    }
                    else  // "CD"
                    {
                        if (binaryDigitIndex == 12)
                        {
                            Console.WriteLine("bug");
                        }
                        LoadResultsIDString = toggle(LoadResultsIDString);
                    }
                    LoadResultsSubIncs = includes("LoadResults", LoadResultsIDString);
                    break;

                case "InteractionDiagramData":  // InteractionDiagramDataIDString:      D [D]  C [D1 D2]
                    if (InteractionDiagramDataIDString == "")
                    {
                        // ChangeNumber with code D finds the leading D at index 0, before the D
                        // inside CD. ToggleBit splits on CD, which occurs only once, so the two
                        // codes do not interfere.
                        InteractionDiagramDataIDString = "D0CD00";
                    }
                    if (parameterCode == "D")
                    {
                        InteractionDiagramDataIDString = numberChange(InteractionDiagramDataIDString);
                    }
                    else
                    {
                        InteractionDiagramDataIDString = toggle(InteractionDiagramDataIDString);
                        // The Text and SVG include rules are the same as for PileGeo, with
                        // interactionSVG as the SVG flag.
                        if (parameterCode == "CD")
                        {
                            if (binaryDigitIndex == 1)
                            {
                                InteractionDiagramDataTextIncs = removeThis(InteractionDiagramDataTextIncs);
                            }
                            else if (binaryDigitIndex == 2)
                            {
                                if (!interactionSVG)
                                {
                                    interactionSVG = true;
                                    InteractionDiagramDataSVGIncs = removeThis(InteractionDiagramDataSVGIncs);
                                }
                                else
                                {
                                    interactionSVG = false;
                                    InteractionDiagramDataSVGIncs = "";
                                }
                            }
                        }
                    }
                    InteractionDiagramDataSubIncs = includes("InteractionDiagramData", InteractionDiagramDataIDString);
                    break;

                // The case label is Output, while the field and exported parameter names use
                // OutputSummary, so callers must pass Output.
                case "Output":  // OutputSummaryIDString:           C [D1 D2]
                    if (OutputSummaryIDString == "")
                    {
                        OutputSummaryIDString = "CD0";
                    }
                    OutputSummaryIDString = toggle(OutputSummaryIDString);
                    OutputSummarySubIncs = includes("OutputSummary", OutputSummaryIDString);
                    break;
            }
        }

        /// <summary>
        /// Clears every string except Substructure, which keeps the pier's identity, and turns the
        /// SVG flags off with their cleared SVG includes.
        /// </summary>
        public void ResetIdStrings()
        {
            // Emptying the ID strings makes the next toggle of each section reseed it with its
            // default pattern, which matches the SVG flags that are cleared below.
            PileGeoIDString = "";
            PileGroupIDString = "";
            PierGeoIDString = "";
            SoilCurveIDString = "";
            LoadDataIDString = "";
            DynLoadFuncIDString = "";
            LoadCombIDString = "";
            LoadResultsIDString = "";
            InteractionDiagramDataIDString = "";
            OutputSummaryIDString = "";
            PileGeoSubIncs = "";
            PileGroupSubIncs = "";
            PierGeoSubIncs = "";
            SoilCurveSubIncs = "";
            LoadDataSubIncs = "";
            DynLoadFuncSubIncs = "";
            LoadCombSubIncs = "";
            LoadResultsSubIncs = "";
            InteractionDiagramDataSubIncs = "";
            OutputSummarySubIncs = "";
            PileGeoTextIncs = "";
            PileGeoSVGIncs = "";
            PierGeoTextIncs = "";
            PierGeoSVGIncs = "";
            InteractionDiagramDataTextIncs = "";
            InteractionDiagramDataSVGIncs = "";
            pileGeoSVG = false;
            pierGeoSVG = false;
            interactionSVG = false;

            totalSubstructure = "";
        }
        /// <summary>
        /// Builds a new argument list from this pier's non-empty strings, each under its field name
        /// in the empty namespace, so the stylesheet keeps its own default for any section that was
        /// never toggled. Unlike Parameters.ExportParameters, it also passes Substructure and
        /// totalSubstructure.
        /// </summary>
        public XsltArgumentList ExportParameters()
        {
            XsltArgumentList parameters = new XsltArgumentList();

            if (PileGeoIDString != "")
            {
                parameters.AddParam("PileGeoIDString", "", PileGeoIDString);
            }
            if (PileGroupIDString != "")
            {
                parameters.AddParam("PileGroupIDString", "", PileGroupIDString);
            }
            if (PierGeoIDString != "")
            {
                parameters.AddParam("PierGeoIDString", "", PierGeoIDString);
            }
            if (SoilCurveIDString != "")
            {
                parameters.AddParam("SoilCurveIDString", "", SoilCurveIDString);
            }
            if (LoadDataIDString != "")
            {
                parameters.AddParam("LoadDataIDString", "", LoadDataIDString);
            }
            if (DynLoadFuncIDString != "")
            {
                parameters.AddParam("DynLoadFuncIDString", "", DynLoadFuncIDString);
            }
            if (LoadCombIDString != "")
            {
                parameters.AddParam("LoadCombIDString", "", LoadCombIDString);
            }
            if (LoadResultsIDString != "")
            {
                parameters.AddParam("LoadResultsIDString", "", LoadResultsIDString);
            }
            if (InteractionDiagramDataIDString != "")
            {
                parameters.AddParam("InteractionDiagramDataIDString", "", InteractionDiagramDataIDString);
            }
            if (OutputSummaryIDString != "")
            {
                parameters.AddParam("OutputSummaryIDString", "", OutputSummaryIDString);
            }

            if (PileGeoSubIncs != "")
            {
                parameters.AddParam("PileGeoSubIncs", "", PileGeoSubIncs);
            }
            if (PileGroupSubIncs != "")
            {
                parameters.AddParam("PileGroupSubIncs", "", PileGroupSubIncs);
            }
            if (PierGeoSubIncs != "")
            {
                parameters.AddParam("PierGeoSubIncs", "", PierGeoSubIncs);
            }
            if (SoilCurveSubIncs != "")
            {
                parameters.AddParam("SoilCurveSubIncs", "", SoilCurveSubIncs);
            }
            if (LoadDataSubIncs != "")
            {
                parameters.AddParam("LoadDataSubIncs", "", LoadDataSubIncs);
            }
            if (DynLoadFuncSubIncs != "")
            {
                parameters.AddParam("DynLoadFuncSubIncs", "", DynLoadFuncSubIncs);
            }
            if (LoadCombSubIncs != "")
            {
                parameters.AddParam("LoadCombSubIncs", "", LoadCombSubIncs);
            }
            if (LoadResultsSubIncs != "")
            {
                parameters.AddParam("LoadResultsSubIncs", "", LoadResultsSubIncs);
            }
            if (InteractionDiagramDataSubIncs != "")
            {
                parameters.AddParam("InteractionDiagramDataSubIncs", "", InteractionDiagramDataSubIncs);
            }
            if (OutputSummarySubIncs != "")
            {
                parameters.AddParam("OutputSummarySubIncs", "", OutputSummarySubIncs);
            }


            if (PileGeoTextIncs != "")
            {
                parameters.AddParam("PileGeoTextIncs", "", PileGeoTextIncs);
            }
            if (PileGeoSVGIncs != "")
            {
                parameters.AddParam("PileGeoSVGIncs", "", PileGeoSVGIncs);
            }
            if (PierGeoTextIncs != "")
            {
                parameters.AddParam("PierGeoTextIncs", "", PierGeoTextIncs);
            }
            if (PierGeoSVGIncs != "")
            {
                parameters.AddParam("PierGeoSVGIncs", "", PierGeoSVGIncs);
            }
            if (InteractionDiagramDataTextIncs != "")
            {
                parameters.AddParam("InteractionDiagramDataTextIncs", "", InteractionDiagramDataTextIncs);
            }
            if (InteractionDiagramDataSVGIncs != "")
            {
                parameters.AddParam("InteractionDiagramDataSVGIncs", "", InteractionDiagramDataSVGIncs);
            }
            if (Substructure != "")
            {
                parameters.AddParam("Substructure", "", Substructure);
            }
            if (totalSubstructure != "")
            {
                parameters.AddParam("totalSubstructure", "", totalSubstructure);
            }
            // xmlFileName is added on every call, built from the svg/ prefix and
            // XmlFile.projectName as it stands at export time.
            parameters.AddParam("xmlFileName", "", "svg/" + XmlFile.projectName);

            return parameters;
        }
    }
}
