#region namespaces
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
using System.Diagnostics.CodeAnalysis;
using oracle.bi.ui.cs.fwk.service;
#endregion

namespace oracle.bi.ui.cs.svs.datamodel
{
    /**
     * Analytical Data Model List that is just a wrapper for List<IDataModel>
     */
    public class DataModelList : DataModel
    {
        #region properties

        public List<IDataModel> DmList { get; set; }

        #endregion

        #region interface methods

        public override void ReadExternal(AMFObjectInput input)
        {
            // Elements come back as IDataModel, since the server's DataModel name is aliased to
            // the interface in the static constructor below.
            DmList = (List<IDataModel>)CSSerializer.ReadGenericObject(input, typeof(List<IDataModel>));
            // The list is read before the base class's fields, matching WriteExternal.
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
           // The list is written first and the base fields after it, the reverse of nothing:
           // ReadExternal expects this same order.
           CSSerializer.WriteObject(output, DmList);
           base.WriteExternal(output);
        }

        // Note: Why map java/soe classes to different client classes?
        // Interface here cannot be annotated with Serializable metadata and
        // it doesn't work that way in AMF either.
        static DataModelList()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.DataModelList",
                                               "oracle.bi.ui.cs.svs.datamodel.DataModelList");
            // The server's DataModel name maps to the client interface IDataModel, so list
            // elements resolve through the interface type.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.DataModel",
                                               "oracle.bi.ui.cs.svs.datamodel.IDataModel");
        }

        #endregion interface methods

    }
}
