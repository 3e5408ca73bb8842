/*
 * Writes the legacy outer layer by prefixing every value with the AVM+ marker byte and handing the
 * value to the wrapped AMF3 writer. Clear and the target version are forwarded to that writer,
 * whose reference tables hold the per-stream state.
 */
using System;
using System.IO;

namespace oracle.bi.ui.cs.fwk.util.amf {
    public class LegacyObjectOutput : AMFObjectOutput {

        protected AMFObjectOutput amf3ObjectOutput;

        public LegacyObjectOutput(Stream strm, AMFObjectOutput amf3ObjectOutput)
        : base(strm) {
            
            this.amf3ObjectOutput = amf3ObjectOutput;
        }

        public override void Clear() {
            amf3ObjectOutput.Clear();
        }
        
        public override void WriteObject(object obj)  {
            WriteType(LegacyDataType.AVMPLUS_OBJECT);
            amf3ObjectOutput.WriteObject(obj);
        }

        protected void WriteType(LegacyDataType type) {
            BaseStream.WriteByte(Convert.ToByte(type));
        }

        public override double TargetVersion
        {
            set
            {
                amf3ObjectOutput.TargetVersion = value;
                base.TargetVersion = value;
            }
        }
    }
}
