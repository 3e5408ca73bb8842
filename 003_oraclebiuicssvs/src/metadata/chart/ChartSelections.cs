/*
 * Holds a chart's selection layout: category columns, measure columns, series generators, page
 * columns and one section, each with its own caption, column order and label flags. ReadExternal
 * and WriteExternal move fifteen values in one fixed sequence and then hand over to the base
 * class, so the two methods together define the wire layout and must change together. The static
 * constructor registers name aliases for this type and for the element types its lists hold before
 * the type is first used. The properties store and return the fields directly, with no checks or
 * copies.
 */
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata.chart
{	public class ChartSelections : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		/// <summary>
		/// Runs once, before the type is first used, and registers each first name as an alias of
		/// the second, pairing a name that has a `$` nested part with the C# class that uses `__`
		/// instead. It covers this class and the element types of its Category, ColumnOrder,
		/// MeasureColumn and SeriesGenerator lists. ChartSelections__Section registers its own
		/// alias in its own static constructor.
		/// </summary>
		static ChartSelections()
		{
			oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartSelections", "oracle.bi.ui.cs.svs.metadata.chart.ChartSelections");
			oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartSelections$Category", "oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Category");
			oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnOrder", "oracle.bi.ui.cs.svs.metadata.ColumnOrder");
			oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartSelections$MeasureColumn", "oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__MeasureColumn");
			oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartSelections$SeriesGenerator", "oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__SeriesGenerator");
		}

		/// <summary>
		/// Reads the fields in exactly the order WriteExternal writes them. Reordering, adding or
		/// removing a step on one side only would shift every later value onto the wrong field.
		/// Each object is cast to its field type, so a value of another type in that slot throws
		/// InvalidCastException.
		/// </summary>
		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) 
		{
			// Lists are read with ReadGenericObject and given the expected list type, whereas
			// single objects such as the Caption on the next line use ReadObject alone.
			categories = (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Category>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Category>));
			categoriesName = (oracle.bi.ui.cs.svs.metadata.format.Caption)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			// The three column-order lists pass the same {4.1} array that their fields carry in
			// the ClientVersion attribute, and WriteExternal passes it for them as well, so all
			// three places must stay alike.
			colOrderInCategories = (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder>), new double[] {4.1});
			colOrderInPage = (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder>), new double[] {4.1});
			colOrderInSeriesGenerators = (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder>), new double[] {4.1});
			measureColumns = (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__MeasureColumn>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__MeasureColumn>));
			// Flags are read as raw booleans rather than through CSSerializer, so they are always
			// set and never null; the matching WriteBoolean calls must stay at the same positions.
			measureLabelsOnCategory = input.ReadBoolean();
			measureLabelsOnPage = input.ReadBoolean();
			measureLabelsOnSeriesGenerator = input.ReadBoolean();
			measuresName = (oracle.bi.ui.cs.svs.metadata.format.Caption)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			// Page columns are held as plain strings, unlike categories, measures and series
			// generators, which are lists of typed objects.
			pageColumns = (System.Collections.Generic.List<string>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<string>));
			pagesName = (oracle.bi.ui.cs.svs.metadata.format.Caption)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			// The section is a single object read with ReadObject; ChartSelections__Section
			// defines the order of its own contents.
			section = (oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Section)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			seriesGenerators = (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__SeriesGenerator>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__SeriesGenerator>));
			showMeasureLabelsOnCategory = input.ReadBoolean();
			// The base class state is read last, after all of this class's fields, which mirrors
			// WriteExternal.
			base.ReadExternal(input);
		}

		/// <summary>
		/// Writes the same fifteen values in the sequence ReadExternal expects, then the base class
		/// state. A null list, Caption or section is passed to CSSerializer unchanged, and this
		/// method adds no checks of its own.
		/// </summary>
		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) 
		{
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, categories);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, categoriesName);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, colOrderInCategories, new double[] {4.1});
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, colOrderInPage, new double[] {4.1});
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, colOrderInSeriesGenerators, new double[] {4.1});
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, measureColumns);
			output.WriteBoolean(measureLabelsOnCategory);
			output.WriteBoolean(measureLabelsOnPage);
			output.WriteBoolean(measureLabelsOnSeriesGenerator);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, measuresName);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, pageColumns);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, pagesName);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, section);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, seriesGenerators);
			output.WriteBoolean(showMeasureLabelsOnCategory);
			base.WriteExternal(output);
		}

		/// <summary>
		/// Each property stores and returns the field reference itself, so a list taken from a
		/// getter is the same list WriteExternal later writes. Changes made to it by a caller
		/// appear in the serialized output.
		/// </summary>
		private System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Category> categories;
		public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Category> Categories
		{
			get { return categories; }
			set { categories = value; }
		}
		private oracle.bi.ui.cs.svs.metadata.format.Caption categoriesName;
		public oracle.bi.ui.cs.svs.metadata.format.Caption CategoriesName
		{
			get { return categoriesName; }
			set { categoriesName = value; }
		}
		/// <summary>
		/// The ClientVersion value on this field and the next two matches the arrays passed for
		/// them in ReadExternal and WriteExternal; keep all of these the same.
		/// </summary>
		[oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] {4.1})]
		private System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder> colOrderInCategories;
		public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder> ColOrderInCategories
		{
			get { return colOrderInCategories; }
			set { colOrderInCategories = value; }
		}
		[oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] {4.1})]
		private System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder> colOrderInPage;
		public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder> ColOrderInPage
		{
			get { return colOrderInPage; }
			set { colOrderInPage = value; }
		}
		[oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] {4.1})]
		private System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder> colOrderInSeriesGenerators;
		public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder> ColOrderInSeriesGenerators
		{
			get { return colOrderInSeriesGenerators; }
			set { colOrderInSeriesGenerators = value; }
		}
		private System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__MeasureColumn> measureColumns;
		public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__MeasureColumn> MeasureColumns
		{
			get { return measureColumns; }
			set { measureColumns = value; }
		}
		private bool measureLabelsOnCategory;
		public bool MeasureLabelsOnCategory
		{
			get { return measureLabelsOnCategory; }
			set { measureLabelsOnCategory = value; }
		}
		private bool measureLabelsOnPage;
		public bool MeasureLabelsOnPage
		{
			get { return measureLabelsOnPage; }
			set { measureLabelsOnPage = value; }
		}
		private bool measureLabelsOnSeriesGenerator;
		public bool MeasureLabelsOnSeriesGenerator
		{
			get { return measureLabelsOnSeriesGenerator; }
			set { measureLabelsOnSeriesGenerator = value; }
		}
		private oracle.bi.ui.cs.svs.metadata.format.Caption measuresName;
		public oracle.bi.ui.cs.svs.metadata.format.Caption MeasuresName
		{
			get { return measuresName; }
			set { measuresName = value; }
		}
		private System.Collections.Generic.List<string> pageColumns;
		public System.Collections.Generic.List<string> PageColumns
		{
			get { return pageColumns; }
			set { pageColumns = value; }
		}
		private oracle.bi.ui.cs.svs.metadata.format.Caption pagesName;
		public oracle.bi.ui.cs.svs.metadata.format.Caption PagesName
		{
			get { return pagesName; }
			set { pagesName = value; }
		}
		private oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Section section;
		public oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Section Section
		{
			get { return section; }
			set { section = value; }
		}
		private System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__SeriesGenerator> seriesGenerators;
		public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__SeriesGenerator> SeriesGenerators
		{
			get { return seriesGenerators; }
			set { seriesGenerators = value; }
		}
		/// <summary>
		/// Kept apart from measureLabelsOnCategory: that flag sits in the middle of the sequence,
		/// while this one is the last value before the base state.
		/// </summary>
		private bool showMeasureLabelsOnCategory;
		public bool ShowMeasureLabelsOnCategory
		{
			get { return showMeasureLabelsOnCategory; }
			set { showMeasureLabelsOnCategory = value; }
		}
	}
}
