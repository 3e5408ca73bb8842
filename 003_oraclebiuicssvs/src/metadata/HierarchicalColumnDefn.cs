/*
 * Carries a column definition tied to a dimension hierarchy and moves it over an AMF stream. Its
 * state is the dimension and hierarchy ids, the list of levels, the subject area and the table
 * name. WriteExternal emits these five fields in a fixed order and then the ColumnDefn state.
 * ReadExternal consumes them in that same order before passing the rest of the stream to the base
 * class, so the two sequences must always be changed together. The static constructor maps the
 * oracle.bi.nanserver names of this class and of HierarchyLevel to their local names, so the
 * serializer can resolve incoming objects to them.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata
{
	public class HierarchicalColumnDefn : ColumnDefn, IExternalizable
	{
		private string dimensionId;
		private string hierarchyId;
		/// <summary>
		/// Read back with ReadGenericObject, which is given the closed List&lt;HierarchyLevel&gt;
		/// type. The string fields instead go through plain ReadObject calls.
		/// </summary>
		private List<HierarchyLevel> hierarchyLevels;
		private string subjectArea;
		private string tableName;

		public string DimensionId
		{
			get
			{
				return this.dimensionId;
			}
			set
			{
				dimensionId = value;
			}
		}

		public string HierarchyId
		{
			get
			{
				return this.hierarchyId;
			}
			set
			{
				hierarchyId = value;
			}
		}

		public List<HierarchyLevel> HierarchyLevels
		{
			get
			{
				return this.hierarchyLevels;
			}
			set
			{
				hierarchyLevels = value;
			}
		}

		public string SubjectArea
		{
			get
			{
				return this.subjectArea;
			}
			set
			{
				subjectArea = value;
			}
		}

		public string TableName
		{
			get
			{
				return this.tableName;
			}
			set
			{
				tableName = value;
			}
		}

		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
		{
			dimensionId = (string)(object)CSSerializer.ReadObject(input, new double[0]);
			hierarchyId = (string)(object)CSSerializer.ReadObject(input, new double[0]);
			hierarchyLevels = (List<HierarchyLevel>)(object)CSSerializer.ReadGenericObject(input, typeof(List<HierarchyLevel>), new double[0]);
			subjectArea = (string)(object)CSSerializer.ReadObject(input, new double[0]);
			tableName = (string)(object)CSSerializer.ReadObject(input, new double[0]);
			// Base fields come after this class's own fields. This matches WriteExternal, which
			// also calls base.WriteExternal last.
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
		{
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput1 = output;
			string value1 = dimensionId;
			double[] versions1 = new double[0];
			CSSerializer.WriteObject(objectOutput1, (object)value1, versions1);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput2 = output;
			string value2 = hierarchyId;
			double[] versions2 = new double[0];
			CSSerializer.WriteObject(objectOutput2, (object)value2, versions2);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput3 = output;
			List<HierarchyLevel> value3 = hierarchyLevels;
			double[] versions3 = new double[0];
			CSSerializer.WriteObject(objectOutput3, (object)value3, versions3);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput4 = output;
			string value4 = subjectArea;
			double[] versions4 = new double[0];
			CSSerializer.WriteObject(objectOutput4, (object)value4, versions4);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput5 = output;
			string value5 = tableName;
			double[] versions5 = new double[0];
			CSSerializer.WriteObject(objectOutput5, (object)value5, versions5);
			base.WriteExternal(output);
		}

		/// <summary>
		/// A static constructor runs once, before the type is first used, so both aliases exist
		/// only after something touches HierarchicalColumnDefn.
		/// </summary>
		static HierarchicalColumnDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.HierarchicalColumnDefn", "oracle.bi.ui.cs.svs.metadata.HierarchicalColumnDefn");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.HierarchyLevel", "oracle.bi.ui.cs.svs.model.HierarchyLevel");
		}

	}
}
