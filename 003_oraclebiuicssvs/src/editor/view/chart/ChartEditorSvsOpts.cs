/*
 * Chart editor options that add no state: both serialization overrides only call the base class,
 * and the type registers a class alias.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.editor.view.chart
{
    public class ChartEditorSvsOpts: ViewEditorSvsOpts, IExternalizable
    {
        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);            
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            base.WriteExternal(output);            
        }

        static ChartEditorSvsOpts()
        {
            // Runs once before the type is first used, and so before any instance exists.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvsOpts",
                    "oracle.bi.ui.cs.svs.editor.view.chart.ChartEditorSvsOpts");
        }
    }
}
