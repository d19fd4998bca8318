using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using Desktop_Xml_Report_Generator;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The report job without its window: the parameters that the forms set, the embedded
    /// stylesheets and the post-processing, as HtmlBuilder and SvgBuilder join them.
    /// </summary>
    public class ReportTests
    {
        static readonly Assembly program = typeof(PierParameters).Assembly;
        static readonly string model = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-model.xml");

        static string Transform(string stylesheet, XsltArgumentList parameters)
        {
            var transform = new XslCompiledTransform();
            transform.Load(XmlReader.Create(program.GetManifestResourceStream("Desktop_Xml_Report_Generator.Resources." + stylesheet)));
            using (var writer = new StringWriter())
            {
                transform.Transform(XmlReader.Create(model), parameters, writer);
                return writer.ToString();
            }
        }

        // As HtmlBuilder.MainBuildBody finishes the joined passes.
        static string Report(XsltArgumentList parameters)
        {
            return PostProcessor.NameReplacement(PostProcessor.PowerToSup(Transform("main.xsl", parameters)));
        }

        static PierParameters SubstructureOne()
        {
            return new PierParameters { Substructure = "1", totalSubstructure = "2" };
        }

        [Fact]
        public void Every_resource_that_the_code_loads_by_name_is_embedded()
        {
            string[] names =
            {
                "main.xsl", "svg.xsl", "style.css",
                "bootstrap_4._1._3_dist.css.bootstrap.min.css", "bootstrap_4._1._3_dist.js.bootstrap.min.js",
                "Images.welcome.png", "Images.banner.png", "Images.glyphicons-basic-222-chevron-up@3x.png",
                "Images.glyphicons-basic-221-chevron-down@3x.png", "Images.glyphicons-halflings-31-refresh@3x.png",
                "Images.reload.png", "Images.reload_hover.png", "Images.reload_pressed.png",
                "Images.subpage-body-top-header.png", "Images.logo.png"
            };
            foreach (string name in names)
            {
                using (Stream stream = program.GetManifestResourceStream("Desktop_Xml_Report_Generator.Resources." + name))
                {
                    Assert.True(stream != null && stream.Length > 0, name);
                }
            }
        }

        [Fact]
        public void The_substructure_pass_prints_what_the_boxes_choose()
        {
            PierParameters pier = SubstructureOne();
            // SelectDefaultCheckboxes ticks every CB box; the user then ticks the section, picks
            // segment 2 and unticks WIDTH. Pier geometry gets only its CB boxes.
            for (int bit = 1; bit <= 5; bit++) pier.ToggleParameterIdString("PileGeo", "CB", bit);
            for (int bit = 1; bit <= 6; bit++) pier.ToggleParameterIdString("PierGeo", "CB", bit);
            pier.ToggleParameterIdString("PileGeo", "CD", 1);
            pier.ToggleParameterIdString("PileGeo", "S", 2);
            pier.ToggleParameterIdString("PileGeo", "CB", 2);

            string html = Report(pier.ExportParameters());

            Assert.Contains(">Substructure 1<", html);
            Assert.Contains(">Pile geometry<", html);
            Assert.Contains(">Segment 2<", html);
            Assert.Contains(">Circular<", html);
            Assert.DoesNotContain("Segment 1", html);
            Assert.DoesNotContain("Square", html);
            Assert.DoesNotContain("Width", html);
            Assert.Contains(">Depth<", html);
            Assert.DoesNotContain("Pier geometry", html);
            Assert.DoesNotContain("<img", html);
        }

        [Fact]
        public void Every_section_of_the_sample_prints_with_every_box_ticked()
        {
            PierParameters pier = SubstructureOne();
            var sections = new[]
            {
                ("PileGeo", 2, 5), ("PileGroup", 1, 14), ("SoilCurve", 1, 8), ("PierGeo", 2, 6),
                ("LoadData", 1, 5), ("LoadComb", 1, 0), ("LoadResults", 1, 13),
                ("InteractionDiagramData", 2, 0), ("Output", 1, 0)
            };
            foreach (var (name, cd, cb) in sections)
            {
                for (int bit = 1; bit <= cd; bit++) pier.ToggleParameterIdString(name, "CD", bit);
                for (int bit = 1; bit <= cb; bit++) pier.ToggleParameterIdString(name, "CB", bit);
            }
            pier.ToggleParameterIdString("LoadResults", "L", 2);

            string html = Report(pier.ExportParameters());

            foreach (string heading in new[] { "Pile geometry", "Pile group", "Soil curve data", "Pier geometry",
                "Load case data", "Load combination 1", "Load combination 2", "Load case results",
                "Interaction diagram data", "Output summary", "Pile coordinates", "P-Y curve", "Cross-sections",
                "Load factors", "Structure internal forces" })
            {
                Assert.Contains(">" + heading, html);
            }
            Assert.Contains("src=\"svg/_PileXSection1_d1.svg\"", html);
            Assert.Contains("src=\"svg/_PierXSection1_d1.svg\"", html);
            Assert.Contains("src=\"svg/_InteractionDiagram1_d1.svg\"", html);
            // Load case 2 alone: its results, not those of load case 1.
            Assert.Contains("-950.3", html);
            Assert.DoesNotContain("-800.1", html);
        }

        [Fact]
        public void The_global_and_superstructure_passes_print_their_own_parts()
        {
            Parameters.ResetIdStrings();
            Parameters.Toggle("ControlInfoIDString");
            Parameters.Toggle("ControlInfoIDString");
            string global = Report(Parameters.ExportParameters());
            Assert.Contains(">Project information<", global);
            Assert.Contains("Sample Bridge", global);
            Assert.DoesNotContain("Control information", global);
            Assert.DoesNotContain("Substructure", global);

            var superstructure = new SuperstructureParameters();
            superstructure.ToggleParameterIdString("Superstructure", "Y", 2);
            superstructure.ToggleParameterIdString("Superstructure", "CD", 2);
            string html = Report(superstructure.ExportParameters());
            Assert.Contains(">Superstructure 2<", html);
            Assert.Contains(">Bearing pads<", html);
            Assert.Contains("24000", html);
            Assert.DoesNotContain("Span geometry", html);
            Assert.DoesNotContain("Superstructure 1", html);
            Assert.DoesNotContain("Project information", html);

            superstructure.ToggleParameterIdString("Superstructure", "CD", 2);
            Assert.Equal("", Transform("main.xsl", superstructure.ExportParameters()));
        }

        [Fact]
        public void Each_written_drawing_shows_its_own_cross_section()
        {
            var parameters = new XsltArgumentList();
            parameters.AddParam("Substructure", "", "1");
            parameters.AddParam("FormName", "", "PileGeo");
            byte[] svg = Encoding.UTF8.GetBytes(Transform("svg.xsl", parameters));
            string directory = Path.Combine(Path.GetTempPath(), "svg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);

            // Two segments: "All segments, Segment 1, Segment 2" in XmlFile's list.
            SvgBuilder.WriteSVG(svg, Path.Combine(directory, "sample_PileXSection1.svg"), 1, 3);

            string[] shown = new string[3];
            for (int k = 1; k <= 3; k++)
            {
                var document = new XmlDocument();
                document.Load(Path.Combine(directory, "sample_PileXSection1_d" + k + ".svg"));
                XmlElement[] drawn = document.GetElementsByTagName("g").Cast<XmlElement>().Where(g => g.HasChildNodes).ToArray();
                Assert.Single(drawn);
                Assert.Equal(k.ToString(), drawn[0].GetAttribute("id"));
                Assert.Equal("display:visible;", drawn[0].GetAttribute("style"));
                shown[k - 1] = string.Join(",", drawn[0].ChildNodes.Cast<XmlNode>().Select(n => n.Name));
            }
            // Segment 1 is square and segment 2 circular; drawing 1 holds both.
            Assert.Equal(new[] { "rect,circle", "rect", "circle" }, shown);

            // A g with no id after a diagram that is not shown keeps its content.
            byte[] withLegend = Encoding.UTF8.GetBytes("<svg><g id=\"1\" style=\"display:none\"><rect/></g>"
                + "<g id=\"2\" style=\"display:none\"><circle/></g><g><text>Legend</text></g></svg>");
            SvgBuilder.WriteSVG(withLegend, Path.Combine(directory, "legend_PileXSection1.svg"), 1, 1);
            Assert.Contains("<text>Legend</text>", File.ReadAllText(Path.Combine(directory, "legend_PileXSection1_d1.svg")));
        }
    }
}
