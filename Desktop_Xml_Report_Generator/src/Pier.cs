/*
 * Pairs a pier number with its own fresh PierParameters selection state.
 */
namespace Desktop_Xml_Report_Generator
{
    class Pier
    {
        public int number;        
        public PierParameters parameters;

        public Pier(int num)
        {
            number = num;
            parameters = new PierParameters();
        }
    }

}
