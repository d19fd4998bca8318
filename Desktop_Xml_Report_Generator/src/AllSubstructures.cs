/*
 * Static store of substructure state: Init fills a fixed-size array of pier parameter sets
 * labelled from 1 upward, NumberOfSubstructures says how many are in use, and LoadArray keeps the
 * caller's form array.
 */
using Desktop_Xml_Report_Generator.UserControls;

namespace Desktop_Xml_Report_Generator
{
    internal static class AllSubstructures
    {
        public const int MAX_SUBSTRUCTURES = Constants.MAXIMUM_NUMBER_OF_SUBSTRUCTURES;
        public static SubstructureForm[] substructureFormArray;
        public static PierParameters[] parameterArray = new PierParameters[MAX_SUBSTRUCTURES];
        public static int NumberOfSubstructures = 0;
        public static bool applyAll = false;

        public static void Init()
        {
            // Entries stay null until this loop runs; index 0 gets the label "1".
            for(int ITR = 0; ITR < MAX_SUBSTRUCTURES; ITR++)
            {
                parameterArray[ITR] = new PierParameters();
                parameterArray[ITR].Substructure = (ITR + 1).ToString();
            }
        }

        public static void LoadArray(SubstructureForm[] sf_array)
        {
            substructureFormArray = sf_array;
        }
    }
}
