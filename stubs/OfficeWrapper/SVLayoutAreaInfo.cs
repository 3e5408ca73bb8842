// Stand-in for the core's managed Office wrapper (OfficeWrapper): the layout-area object 002's
// dashboard builder hands to the core's layout manager. It carries the page the layout renders on.
namespace OfficeWrapper
{
    public class SVLayoutAreaInfo : Oracle.SmartView.Interop.SVRC.ISVLayoutAreaInfo
    {
        public object page { get; set; }
    }
}
