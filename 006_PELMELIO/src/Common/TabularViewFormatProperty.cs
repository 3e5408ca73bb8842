/*
 * A tabular view format property that adds nothing to FormatProperty.
 */
using Microsoft.Win32; 
using System.Security; 
using System.Windows.Forms; 

namespace PELMELIO.Common
{
    class TabularViewFormatProperty: FormatProperty
    {
        public TabularViewFormatProperty()
        {

        }
    }
}
