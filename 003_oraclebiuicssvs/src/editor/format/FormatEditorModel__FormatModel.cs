/*
 * Holds one format-model record and reads or writes it field by field over an AMF stream through
 * IExternalizable. The static constructor registers name aliases first, and the read and write
 * methods must keep the same field order.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;
using System.Collections.Generic;
namespace oracle.bi.ui.cs.svs.editor.format
{
	public class FormatEditorModel__FormatModel : IExternalizable
	{
		private bool complete;
		private IMetadataObjDefn mdObj;
		private List<PropertySpec> specs;
		private object[] stoplights;

		public bool Complete
		{
			get
			{
				return this.complete;
			}
			set
			{
				this.complete = value;
			}
		}

		public IMetadataObjDefn MdObj
		{
			get
			{
				return this.mdObj;
			}
			set
			{
				this.mdObj = value;
			}
		}
		public List<PropertySpec> Specs
		{
			get
			{
				return this.specs;
			}
			set
			{
				this.specs = value;
			}
		}
		public object[] Stoplights
		{
			get
			{
				return this.stoplights;
			}
			set
			{
				this.stoplights = value;
			}
		}
		/// <summary>
		/// Runs once, before the type is first used. It maps the oracle.bi.nanserver names to the
		/// oracle.bi.ui.cs names: first this class, then PropertySpec, the element type of Specs.
		/// </summary>
		static FormatEditorModel__FormatModel()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.editor.format.FormatEditorModel$FormatModel", "oracle.bi.ui.cs.svs.editor.format.FormatEditorModel__FormatModel");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.PropertySpec", "oracle.bi.ui.cs.svs.model.PropertySpec");
		}
		/// <summary>
		/// Reads complete, mdObj, specs and stoplights in that order, matching WriteExternal.
		/// Changing either order alone misaligns every field after it.
		/// </summary>
		public virtual void ReadExternal(AMFObjectInput input)
		{
			this.complete = input.ReadBoolean(new double[0]);
			this.mdObj = (IMetadataObjDefn)((object)CSSerializer.ReadObject(input, new double[0]));
			this.specs = (List<PropertySpec>)((object)CSSerializer.ReadGenericObject(input, typeof(List<PropertySpec>), new double[0]));
			this.stoplights = (object[])((object)CSSerializer.ReadArrayObject(input, typeof(object), new double[0]));
		}
		public virtual void WriteExternal(AMFObjectOutput output)
		{
			output.WriteBoolean(this.complete, new double[0]);
			CSSerializer.WriteObject(output, this.mdObj, new double[0]);
			CSSerializer.WriteObject(output, this.specs, new double[0]);
			CSSerializer.WriteObject(output, this.stoplights, new double[0]);
		}
	}
}
