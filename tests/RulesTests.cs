using System;
using System.IO;
using Desktop_Xml_Report_Generator;
using Xunit;

// Parameters, XmlFile and SvgBuilder are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The rules that the report rests on: the ID strings that the forms edit, the labels and
    /// powers of the post-processing, the path check and the digit helpers of the time step box.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void Selectors_take_any_number_of_digits_and_the_C_selector_stands_before_CD()
        {
            var pier = new PierParameters { Substructure = "7" };
            pier.ToggleParameterIdString("PileGeo", "S", 12);
            Assert.Equal("S12CD00CB00000", pier.PileGeoIDString);
            pier.ToggleParameterIdString("PileGeo", "S", 3);
            Assert.Equal("S3CD00CB00000", pier.PileGeoIDString);

            pier.ToggleParameterIdString("PierGeo", "S", 2);
            pier.ToggleParameterIdString("PierGeo", "CB", 6);
            Assert.Equal("CD00S2CB000001", pier.PierGeoIDString);

            pier.ToggleParameterIdString("LoadResults", "C", 2);
            pier.ToggleParameterIdString("LoadResults", "T", 4);
            pier.ToggleParameterIdString("LoadResults", "CD", 1);
            pier.ToggleParameterIdString("LoadResults", "CB", 13);
            Assert.Equal("L0P0T4C2CD1CB00000000000010", pier.LoadResultsIDString);

            pier.ToggleParameterIdString("InteractionDiagramData", "D", 2);
            Assert.Equal("D2CD00", pier.InteractionDiagramDataIDString);
        }

        [Fact]
        public void The_CD_bits_turn_the_include_lists_on_and_off()
        {
            var pier = new PierParameters { Substructure = "7" };
            pier.ToggleParameterIdString("PileGeo", "CD", 1);
            Assert.Equal("S0CD10CB00000", pier.PileGeoIDString);
            Assert.Equal("7,", pier.PileGeoTextIncs);
            Assert.Equal("7,", pier.PileGeoSubIncs);

            pier.ToggleParameterIdString("PileGeo", "CD", 2);
            Assert.True(pier.pileGeoSVG);
            Assert.Equal("7,", pier.PileGeoSVGIncs);
            pier.ToggleParameterIdString("PileGeo", "CD", 2);
            Assert.False(pier.pileGeoSVG);
            Assert.Equal("", pier.PileGeoSVGIncs);

            pier.ToggleParameterIdString("PileGeo", "CD", 1);
            Assert.Equal("", pier.PileGeoTextIncs);
            Assert.Equal("", pier.PileGeoSubIncs);

            // A reset, as a new file's load does, turns the drawing off with its bit.
            pier.ToggleParameterIdString("PileGeo", "CD", 2);
            pier.ResetIdStrings();
            pier.ToggleParameterIdString("PileGeo", "CD", 2);
            Assert.Equal("S0CD01CB00000", pier.PileGeoIDString);
            Assert.Equal("7,", pier.PileGeoSVGIncs);

            // A CB bit alone does not list the substructure; the DynLoadFunc CD bit does.
            pier.ToggleParameterIdString("SoilCurve", "CB", 1);
            Assert.Equal("", pier.SoilCurveSubIncs);
            pier.ToggleParameterIdString("DynLoadFunc", "CD", 1);
            Assert.Equal("CD1", pier.DynLoadFuncIDString);
            Assert.Equal("7,", pier.DynLoadFuncSubIncs);
            Assert.True(pier.isToggled);
        }

        [Fact]
        public void The_global_checkboxes_toggle_between_on_and_off()
        {
            Parameters.ResetIdStrings();
            Assert.Equal("CD1", Parameters.ProjectInfoIDString);
            Parameters.Toggle("ProjectInfoIDString");
            Assert.Equal("CD0", Parameters.ProjectInfoIDString);
            Parameters.Toggle("ControlInfoIDString");
            Assert.Equal("CD1", Parameters.ControlInfoIDString);
            Parameters.Toggle("OtherIDString");
            Assert.Equal("CD1", Parameters.ControlInfoIDString);
        }

        [Fact]
        public void Longer_codes_are_replaced_before_the_codes_they_hold()
        {
            Assert.Equal("<td>Pile cap </td><td>Pile</td><td>PILES_X</td>",
                PostProcessor.NameReplacement("<td>PILE_CAP</td><td>PILE</td><td>PILES_X</td>"));
            Assert.Equal("ft<sup>2</sup> x^-1 (a)^2", PostProcessor.PowerToSup("ft^2 x^-1 (a)^2"));
        }

        [Fact]
        public void Only_an_existing_xml_file_outside_the_windows_folder_is_safe()
        {
            string directory = Path.Combine(Path.GetTempPath(), "safe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            string model = Path.Combine(directory, "model.xml");
            string mixedCase = Path.Combine(directory, "model.Xml");
            string windows = Path.Combine(directory, @"C:\Windows\model.XML");
            foreach (string file in new[] { model, mixedCase, windows }) File.WriteAllText(file, "<a/>");

            Assert.Equal(model, Security.MakeSafer(model));
            Assert.Equal("", Security.MakeSafer(mixedCase));
            Assert.Equal("", Security.MakeSafer(windows));
            Assert.Equal("", Security.MakeSafer(Path.Combine(directory, "missing.xml")));
        }

        [Fact]
        public void The_digit_helpers_clean_a_typed_time_step()
        {
            Assert.Equal("0070", HelperFunctions.RemovesNonDigitCharacters("-0a07b0"));
            Assert.Equal("70", HelperFunctions.RemoveLeadingZeros("0070"));
            Assert.Equal("0", HelperFunctions.RemoveLeadingZeros("000"));
            Assert.Equal("000042", HelperFunctions.ZeroStringNumber(42, 6));
            Assert.Equal("1234567", HelperFunctions.ZeroStringNumber(1234567, 6));
            Assert.True(HelperFunctions.OnlyDigitCharacters("0123"));
            Assert.False(HelperFunctions.OnlyDigitCharacters("12a"));
        }
    }
}
