/*
 * Holds one application-wide set of report selection strings in static fields and turns them into
 * parameters for an XSLT transform. Callers set the fields directly or through Toggle, which flips
 * the project and control info checkbox codes. ExportParameters copies every non-empty field it
 * knows into a new XsltArgumentList, using the field's own name. ResetIdStrings puts all fields
 * back to their starting values. The state is static, so every caller reads and changes the same
 * values.
 */
using System.Windows;
using System.Xml.Xsl;

namespace Desktop_Xml_Report_Generator
{
    /* GLOBAL STRING CONVENTIONS
     CD: Checkbox Code
     
     ProjectInfoIDString:   CD         [D]  [S<pier>D<pier>]
     ControlInfoIDString:   CD         [D]    [NS<spun required expected actual>D]
     PileGeoIDString:       S<pier>[D] CD[D1|D2]  B
     PileGroupIDString:     P<pier>[D<pier>] CD[D1|D2]  B
     PierGeoIDString:       CD[D1|D2]  S<pier>[D<pier>] B
     SoilCurveIDString:     CD[D1|D2]  P<pier>[D<pier>] B
     LoadDataIDString:      CD[D1|D2]  L[D]  B
     DynLoadFuncIDString:   CD[D1|D2]
     LoadCombIDString:      CD[D]  [NF<found>D<found>]  V[D]
     LoadResultsIDString:   L[D]  P[D]  T[D]  C[D]  CD[D1|D2]  B
     InteractionDiagramDataIDString:  D<pier>[D]  CD[D1 D2]
     OutputSummaryIDString:           CD[D]  [NS<solid errors> D<solid errors>]  [NA<Average Solution Time> D<A Time> NB<Bulroch Solution Time> D<B Time> NN<Newton Solution Time> D<N Time>]
     SuperstructureIDString:          N<superstructure> CD[D1|D2]
    */

    static class Parameters
    {
        // Top level strings
        public static string CurrForm = "";
        /// <summary>
        /// CurrForm above and IDString are cleared by ResetIdStrings, but ExportParameters does not
        /// pass either of them on.
        /// </summary>
        public static string IDString = "";

        // Branches        
        public static string ProjectInfoIDString = "CD1";            // "CD1"
        /// <summary>
        /// ControlInfoIDString starts empty, which Toggle treats the same as CD0, so its first
        /// toggle switches it on. ProjectInfoIDString starts at CD1 and is therefore exported from
        /// the start.
        /// </summary>
        public static string ControlInfoIDString = "";        // ""
        /// <summary>
        /// Nothing in this class writes these ID strings except ResetIdStrings, which clears them;
        /// they are exported only after other code has filled them.
        /// </summary>
        public static string PileGeoIDString = "";            // ""
        public static string PileGroupIDString = "";          // ""
        public static string PierGeoIDString = "";            // ""
        public static string SoilCurveIDString = "";
        public static string LoadDataIDString = "";
        public static string DynLoadFuncIDString = "";          // ""
        public static string LoadCombIDString = "";             // ""
        public static string LoadResultsIDString = "";
        public static string InteractionDiagramDataIDString = "";
        public static string OutputSummaryIDString = "";
        public static string SuperstructureIDString = "";       // ""


        // Branches of SubIncs --> setIncludes attributes
        public static string PileGeoSubIncs = "";
        /// <summary>
        /// Each SubIncs string is exported as its own parameter next to the ID strings, and is left
        /// out of the list entirely while it is empty.
        /// </summary>
        public static string PileGroupSubIncs = "";
        public static string PierGeoSubIncs = "";
        public static string SoilCurveSubIncs = "";
        public static string LoadDataSubIncs = "";
        public static string DynLoadFuncSubIncs = "";
        public static string LoadCombSubIncs = "";
        public static string LoadResultsSubIncs = "";
        public static string InteractionDiagramDataSubIncs = "";
        public static string OutputSummarySubIncs = "";


        // IDs for including SVG graphics
        public static string PileGeoTextIncs = "";
        /// <summary>
        /// Each section with graphics has a separate Text and SVG include string, and each one is
        /// exported under its own name.
        /// </summary>
        public static string PileGeoSVGIncs = "";
        public static string PierGeoTextIncs = "";
        public static string PierGeoSVGIncs = "";
        public static string InteractionDiagramDataTextIncs = "";
        public static string InteractionDiagramDataSVGIncs = "";
        /// <summary>
        /// Substructure and totalSubstructure are cleared on reset, but unlike the fields above
        /// they are not added by ExportParameters.
        /// </summary>
        public static string Substructure = "";
        public static string totalSubstructure = "";

        /// <summary>
        /// Flips one of the two named checkbox codes between CD1 and CD0. An empty value counts as
        /// off, so the first call on an empty string gives CD1. Any value other than CD0 or empty
        /// becomes CD0. Any other name matches no case and changes nothing.
        /// </summary>
        static public void Toggle(string checkbox)
        {
            switch (checkbox)
            {
                case "ProjectInfoIDString":
                    // ProjectInfoIDString starts at CD1, so its first toggle turns it off to CD0.
                    if (ProjectInfoIDString == "CD0" || ProjectInfoIDString == "")
                    {
                        ProjectInfoIDString = "CD1";
                    }
                    else
                    {
                        ProjectInfoIDString = "CD0";
                    }
                    break;
                case "ControlInfoIDString":
                    if (ControlInfoIDString == "CD0" || ControlInfoIDString == "")
                    {
                        ControlInfoIDString = "CD1";
                    }
                    else
                    {
                        ControlInfoIDString = "CD0";
                    }
                    break;
            }           
        }

        /// <summary>
        /// Restores every static field to its initial value. ProjectInfoIDString goes back to CD1
        /// rather than empty, so after a reset it is the only field ExportParameters emits.
        /// </summary>
        public static void ResetIdStrings()
        {
            CurrForm = "";
            IDString = "";
            ProjectInfoIDString =  "CD1";
            ControlInfoIDString = "";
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
            SuperstructureIDString = "";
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

            Substructure = "";
            totalSubstructure = "";
        }
        /// <summary>
        /// Builds a fresh XsltArgumentList with one parameter for each non-empty field, named
        /// exactly as the field, in the empty namespace URI that un-prefixed xsl:param names use.
        /// Empty fields are skipped, so the stylesheet keeps its own declared default for them
        /// instead of receiving an empty string. For example, straight after ResetIdStrings the
        /// list holds only ProjectInfoIDString with the value CD1.
        /// </summary>
        public static XsltArgumentList ExportParameters()
        {
            XsltArgumentList parameters = new XsltArgumentList();

            // Each name is added at most once per call, which matters because AddParam throws when
            // the same name and namespace are added twice.
            if (ProjectInfoIDString != "")
            {
                parameters.AddParam("ProjectInfoIDString", "", ProjectInfoIDString);
            }
            if (ControlInfoIDString != "")
            {
                parameters.AddParam("ControlInfoIDString", "", ControlInfoIDString);
            }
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
            if (SuperstructureIDString != "")
            {
                parameters.AddParam("SuperstructureIDString", "", SuperstructureIDString);
            }

            // The include strings follow the same rule: only non-empty values are passed.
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


            // Unlike PierParameters.ExportParameters, this list never gets Substructure,
            // totalSubstructure or xmlFileName.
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
            // A new list is built on every call, so later changes to the fields do not alter a
            // list that has already been returned.
            return parameters;
        }
    }
}
