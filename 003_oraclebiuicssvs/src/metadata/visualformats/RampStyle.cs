/*
 * Wraps a list of ramp items and serializes it as one generic list over AMF, with no base-class
 * data. Before writing to a server that fails the version 2 check, WriteExternal calls
 * BISvsException.ThrowException with a message naming the type's full name, rather than writing a
 * reduced form.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.visualformats;

namespace oracle.bi.ui.cs.svs.metadata.visualformats 
{
		[ClientVersion(2)]
		public class RampStyle : IExternalizable 
		{
				private List<RampStyle__RampItem> rampItems;
				public List<RampStyle__RampItem> RampItems {
						get {
								return rampItems;
						}
						set {
								this.rampItems = value;
						}
				}

				public virtual void ReadExternal(AMFObjectInput input) 
				{
						// ReadGenericObject is given the closed list type, which the cast on its
						// result also requires.
						rampItems = (List<RampStyle__RampItem>)CSSerializer.ReadGenericObject(input, typeof(List<RampStyle__RampItem>));
				}
				public virtual void WriteExternal(AMFObjectOutput output) 
				{
						double targetVersion = output.TargetVersion;
						if (!VersionUtil.isSupportedByServer(targetVersion, 2)) 
						{
								BISvsException.ThrowException("Backward compatibility check failure: " + this.GetType().FullName, (ILog)null);
						}
						CSSerializer.WriteObject(output, rampItems);
				}
				static RampStyle()
				{
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.visualformats.RampStyle", "oracle.bi.ui.cs.svs.metadata.visualformats.RampStyle");
						// The item alias is registered here as well, so it is in place as soon as
						// RampStyle's static constructor runs, not only when RampStyle__RampItem's
						// does.
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.visualformats.RampStyle$RampItem", "oracle.bi.ui.cs.svs.metadata.visualformats.RampStyle__RampItem");
				}
		}
}
