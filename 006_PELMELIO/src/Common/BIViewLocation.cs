/*
 * Holds a view's source and destination sheet names and the start and end row and column of a cell
 * range.
 */
namespace PELMELIO.Common
{
    public class BIViewLocation
    {
        public string sourceSheetName { get; set; }
        public string destinationSheetName { get; set; }
        public int rangeStartRow { get; set; }
        public int rangeStartCol { get; set; }
        public int rangeEndRow { get; set; }
        public int rangeEndCol { get; set; }
    }
}
