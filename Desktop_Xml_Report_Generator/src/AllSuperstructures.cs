/*
 * Static store of superstructure parameter sets: Init fills a fixed-size array, giving each entry
 * an id built from its 1-based index, and numberOfSuperstructures says how many entries report
 * building reads.
 */
namespace Desktop_Xml_Report_Generator
{
    internal static class AllSuperstructures
    {
        public const int MAX_SUPERSTRUCTURES = Constants.MAXIMUM_NUMBER_OF_SUPERSTRUCTURES;
        public static SuperstructureParameters[] parameterArray = new SuperstructureParameters[MAX_SUPERSTRUCTURES];
        public static int numberOfSuperstructures = 0;
        public static bool applyAll = false;

        public static void Init()
        {
            for (int ITR = 0; ITR < MAX_SUPERSTRUCTURES; ITR++)
            {
                parameterArray[ITR] = new SuperstructureParameters();
                parameterArray[ITR].ToggleParameterIdString("Superstructure", "Y", ITR + 1);
                // Cleared after the id call so every entry starts untoggled.
                parameterArray[ITR].isToggled = false;
            }
        }
    }
}
