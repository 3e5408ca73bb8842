#region namespaces
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
#endregion

namespace oracle.bi.ui.cs.svs.datamodel
{
	/**
	 * Base Analytical Data Model Element Implementation
	 */
    public class DataModelElementImpl : IDataModelElement
    {
        #region properties
        public bool Hidden { get; set; }

        public Dictionary<string, object> PropValueMap { get; set; }

    	#endregion
		
		#region interface methods

    	/// <summary>
    	/// Hidden is a raw boolean read before the property map, so the stream must hold exactly
    	/// one boolean at this position.
    	/// </summary>
    	public virtual void ReadExternal(AMFObjectInput input)
        {
			Hidden = input.ReadBoolean();
			PropValueMap = (Dictionary<string, object>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<string, object>));
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
            // Written as a plain boolean ahead of the map to match the read order in ReadExternal.
            output.WriteBoolean(Hidden);
			CSSerializer.WriteObject(output, PropValueMap);
        }

        // Note: Why map java/soe classes to different client classes?
        // Interface here cannot be annotated with Serializable metadata and
        // it doesn't work that way in AMF either.
        static DataModelElementImpl()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.DataModelElementImpl",
                                               "oracle.bi.ui.cs.svs.datamodel.DataModelElementImpl");
        }

        #endregion interface methods

    }
}
