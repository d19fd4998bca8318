using System.IO;
using System.Reflection;
using System.Windows;

namespace Desktop_Xml_Report_Generator
{
    public partial class App : System.Windows.Application
    {

        /// <summary>
        /// Reads the named manifest resource into a byte array sized by the stream length (cast to
        /// int) and loads an assembly from those bytes.
        /// </summary>
        public static Assembly Load(string name)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            {
                byte[] ba = new byte[(int)stream.Length];
                stream.Read(ba, 0, (int)stream.Length);
                return Assembly.Load(ba);
            }
        }

        /// <summary>
        /// Maps a requested assembly name to an embedded DLL. "svg" is checked before "main", so a
        /// name containing both gets the svg resource. Any other name returns null, leaving the
        /// load failed.
        /// </summary>
        static Assembly CurrentDomain_AssemblyResolve(object sender, System.ResolveEventArgs args)
        {
            string aname = args.Name;
            if (aname.Contains("svg"))
            {
                return Load("Desktop_Xml_Report_Generator.Resources.svg.dll");
            }
            else
            {
                if (aname.Contains("main"))
                {
                    return Load("Desktop_Xml_Report_Generator.Resources.main.dll");
                }
                else
                {
                    return null;
                }
            }
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // This is subscribed before MainWindow is constructed, so the window's dependencies
            // can resolve from embedded resources.
            System.AppDomain.CurrentDomain.AssemblyResolve +=
             new System.ResolveEventHandler(CurrentDomain_AssemblyResolve);

            //Load the main window
            MainWindow window = new MainWindow();

            // Only exactly one argument is treated as an XML path. No arguments or several just
            // open the window.
            if (e.Args.Length == 1)
            {
                //Get the file name
                string inputPath = e.Args[0];

                string safePath = "";
                safePath = Security.MakeSafer(inputPath);
                // An empty result from MakeSafer means the path was rejected.
                if (safePath != "")
                {
                    window.LoadNewXmlFile(safePath);
                }
                else
                {
                    MessageBox.Show(Constants.BAD_PATH_TO_XML_FILE_ERROR_MESSAGE);
                }
            }

            //Show the main window
            window.Show();
        }
    }
}
