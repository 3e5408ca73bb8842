// Stand-in declarations for the core's remote-control interfaces (IRC and the RC* coclass
// interfaces) that 009's RC*Class declarations implement.
namespace Oracle.SmartView.Interop.SVRC
{
    public partial interface IRC
    {
        int GetHWND();
        string InvokeEx(string sRequest);
        void SetForegroundWindow(int lHWND);
    }
    public partial interface RCExcel : IRC { }
    public partial interface RCOutlook : IRC { }
    public partial interface RCPowerPoint : IRC { }
    public partial interface RCWord : IRC { }
}
