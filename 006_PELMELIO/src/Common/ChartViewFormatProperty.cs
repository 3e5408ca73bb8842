/*
 * Holds the formatting settings of one chart view as a tree of mutable objects: chart-wide values
 * such as title, type, section and axis-sync flags, plus nested objects for the legend, canvas,
 * plot area, axes, scales, borders and per-series colours. Nothing here computes or validates, and
 * every member is a plain getter or setter apart from the read-only series dictionary and the
 * immutable SeriesFormat. Most object-valued fields are created at construction, so a new instance
 * can be filled by drilling into its properties without assigning them first, while most strings
 * start null. Getters hand out the live objects and collections, so changes made through them land
 * in this instance and are seen by every other holder of the same reference.
 */
namespace PELMELIO.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using oracle.bi.ui.cs.svs.metadata.format;

    /// <summary>
    /// Adds chart-specific state to FormatProperty; none of its own members overrides or calls into
    /// the base class.
    /// </summary>
    internal class ChartViewFormatProperty : FormatProperty
    {
        /// <summary>
        /// Untyped list exposed through LineSeriesList; this class never adds to it or reads from
        /// it, so callers decide the element type and get entries back as object.
        /// </summary>
        private ArrayList _isLineSeriesList = new ArrayList();
        /// <summary>
        /// The three measure tables are untyped Hashtables behind the X, Y and bubble-size
        /// properties; keys and values are whatever callers store, and reading a missing key
        /// returns null rather than throwing.
        /// </summary>
        private Hashtable _xAxisMeasureList = new Hashtable();
        private Hashtable _yAxisMeasureList = new Hashtable();
        private Hashtable _bubbleSizeMeasureList = new Hashtable();
        /// <summary>
        /// Created up front so Legend can be configured at once; its own defaults report a legend
        /// as present.
        /// </summary>
        private legend _legend = new legend();
        /// <summary>
        /// _title and _type stay null until a caller assigns them.
        /// </summary>
        private string _title;
        private string _type;
        private Canvas _canvas = new Canvas();
        /// <summary>
        /// Table behind Axes; untyped like the measure tables, so callers choose both key and value
        /// type, and no member here stores the nested Axis class in it.
        /// </summary>
        private Hashtable _axesList = new Hashtable();
        private bool _hasSection;
        private bool _syncAxis;
        private PlotArea _plotArea = new PlotArea();

        /// <summary>
        /// Line styling used by both the legend and the canvas; each owner creates its own
        /// instance, so editing one border leaves the other alone unless a caller assigns the same
        /// object to both.
        /// </summary>
        public class Border
        {
            private string _color;
            private string _weight;
            private string _lineStyle;

            public string Color
            {
                get
                {
                    return _color;
                }
                set
                {
                    _color = value;
                }
            }

            public string Weight
            {
                get
                {
                    return _weight;
                }
                set
                {
                    _weight = value;
                }
            }

            public string LineStyle
            {
                get
                {
                    return _lineStyle;
                }
                set
                {
                    _lineStyle = value;
                }
            }
        }

        /// <summary>
        /// A new instance has HasLegend true, Transparency false, Position "-4152" and an empty
        /// Border and LabelFormat rather than nulls.
        /// </summary>
        public class legend
        {
            private Border _border = new Border();
            private string _bgColor;
            /// <summary>
            /// Kept as a string exactly as given; this class never parses or checks it, so any
            /// string a caller sets is returned unchanged.
            /// </summary>
            private string _position = "-4152";
            /// <summary>
            /// A fresh legend reports HasLegend as true, so it stays true until a caller clears it.
            /// </summary>
            private bool _hasLegend = true;
            private bool _transparency;
            private LabelFormat _label = new LabelFormat();

            public bool HasLegend
            {
                get
                {
                    return _hasLegend;
                }
                set
                {
                    _hasLegend = value;
                }
            }


            public string BackgroundColor
            {
                get
                {
                    return _bgColor;
                }
                set
                {
                    _bgColor = value;
                }
            }

            /// <summary>
            /// The setter swaps in another Border object; after that, changes made through the old
            /// reference no longer affect this legend.
            /// </summary>
            public Border Border
            {
                get
                {
                    return _border;
                }
                set
                {
                    _border = value;
                }
            }

            public bool Transparency
            {
                get
                {
                    return _transparency;
                }
                set
                {
                    _transparency = value;
                }
            }


            public string Position
            {
                get
                {
                    return _position;
                }
                set
                {
                    _position = value;
                }
            }


            public LabelFormat Label
            {
                get
                {
                    return _label;
                }
                set
                {
                    _label = value;
                }
            }

        }

        /// <summary>
        /// Pairs a text format with a number format; both are created at construction, so neither
        /// starts null.
        /// </summary>
        public class DataLabel
        {
            private LabelFormat _labelFormat = new LabelFormat();
            private DataFormat _dataFormat = new DataFormat();

            public LabelFormat Label
            {
                get
                {
                    return _labelFormat;
                }
                set
                {
                    _labelFormat = value;
                }
            }

            public DataFormat DataFormat
            {
                get
                {
                    return _dataFormat;
                }
                set
                {
                    _dataFormat = value;
                }
            }

        }

        /// <summary>
        /// Background, gradient, transparency and border of the chart surface, together with the
        /// chart's data-label settings.
        /// </summary>
        public class Canvas
        {
            private string _bgColor;
            private bool _isGradient;
            private bool _transparency;
            /// <summary>
            /// The outer class has no data-label field of its own, so these settings are reached
            /// only through ChartCanvas.ChartDataLabel.
            /// </summary>
            private DataLabel _dataLabel = new DataLabel();
            private Border _border = new Border();

            


            public string BackgroundColor
            {
                get
                {
                    return _bgColor;
                }
                set
                {
                    _bgColor = value;
                }
            }

            public DataLabel ChartDataLabel
            {
                get
                {
                    return _dataLabel;
                }
                set
                {
                    _dataLabel = value;
                }
            }

            public Border Border
            {
                get
                {
                    return _border;
                }
                set
                {
                    _border = value;
                }
            }

            public bool IsGradient
            {
                get
                {
                    return _isGradient;
                }
                set
                {
                    _isGradient = value;
                }
            }


            public bool Transparency
            {
                get
                {
                    return _transparency;
                }
                set
                {
                    _transparency = value;
                }
            }

        }

        /// <summary>
        /// Bounds are stored as strings as given: nothing parses them or checks that the minimum is
        /// below the maximum, and either stays null until set.
        /// </summary>
        public class Scale
        {
            private string _maximumScale;
            private string _minimumScale;


            public string MaximumScale
            {
                get
                {
                    return _maximumScale;
                }
                set
                {
                    _maximumScale = value;
                }
            }

            public string MinimumScale
            {
                get
                {
                    return _minimumScale;
                }
                set
                {
                    _minimumScale = value;
                }
            }


        }

        /// <summary>
        /// The title text and the tick labels use two separate LabelFormat objects, so styling one
        /// does not change the other.
        /// </summary>
        public class Axis
        {
            private LabelFormat _title = new LabelFormat();
            private string _axisType;
            /// <summary>
            /// Unlike the other object members, the scale is not created up front: AxisScale
            /// returns null until a caller assigns a Scale, so readers must check for null before
            /// reading its bounds.
            /// </summary>
            private Scale _scale;
            private LabelFormat _label = new LabelFormat();
            private DataFormat _dataFormat = new DataFormat();

            public string Type
            {
                get
                {
                    return _axisType;
                }
                set
                {
                    _axisType = value;
                }
            }

            public LabelFormat TitleLabel
            {
                get
                {
                    return _title;
                }
                set
                {
                    _title = value;
                }
            }

            public Scale AxisScale
            {
                get
                {
                    return _scale;
                }
                set
                {
                    _scale = value;
                }
            }

            public LabelFormat TickerLabel
            {
                get
                {
                    return _label;
                }
                set
                {
                    _label = value;
                }
            }

            public DataFormat DataFormat
            {
                get
                {
                    return _dataFormat;
                }
                set
                {
                    _dataFormat = value;
                }
            }

        }

        /// <summary>
        /// Covers only the background and transparency of the plotting region; it has no border or
        /// label settings.
        /// </summary>
        public class PlotArea
        {
            private string _bgColor;
            private bool _transparency;


            public string BackgroundColor
            {
                get
                {
                    return _bgColor;
                }
                set
                {
                    _bgColor = value;
                }
            }

            public bool Transparency
            {
                get
                {
                    return _transparency;
                }
                set
                {
                    _transparency = value;
                }
            }

        }

        /// <summary>
        /// Immutable: the colour is fixed in the constructor and can only be read afterwards, so
        /// changing a series colour means storing a new SeriesFormat under its key.
        /// </summary>
        public class SeriesFormat
        {
            private readonly string _color;

            public SeriesFormat(string color)
            {
                _color = color;
            }

            public string Color => _color;
        }

        /// <summary>
        /// Keyed by an int whose meaning callers decide; Add throws on a key already present, while
        /// the indexer overwrites the old entry.
        /// </summary>
        private Dictionary<int, SeriesFormat> _series = new Dictionary<int, SeriesFormat>();

        /// <summary>
        /// No setter, so the dictionary is created once per instance and callers fill it through
        /// this reference.
        /// </summary>
        public Dictionary<int, SeriesFormat> seriesFormats
        {
            get
            {
                return _series;
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        /// <summary>
        /// HasSection and SyncAxis are plain flags with no effect inside this class; both start
        /// false.
        /// </summary>
        public bool HasSection
        {
            get
            {
                return _hasSection;
            }
            set
            {
                _hasSection = value;
            }
        }

        public bool SyncAxis
        {
            get
            {
                return _syncAxis;
            }
            set
            {
                _syncAxis = value;
            }
        }

        /// <summary>
        /// The setter replaces the whole table, so every entry of the previous table is gone from
        /// this instance, even though other holders of it still see those entries.
        /// </summary>
        public Hashtable Axes
        {
            get
            {
                return _axesList;
            }
            set
            {
                _axesList = value;
            }
        }

        public ArrayList LineSeriesList
        {
            get
            {
                return _isLineSeriesList;
            }
            set
            {
                _isLineSeriesList = value;
            }
        }

        /// <summary>
        /// As with Axes, assigning a new table replaces the list rather than merging into it.
        /// </summary>
        public Hashtable XAxisMeasureList
        {
            get
            {
                return _xAxisMeasureList;
            }
            set
            {
                _xAxisMeasureList = value;
            }
        }

        public Hashtable YAxisMeasureList
        {
            get
            {
                return _yAxisMeasureList;
            }
            set
            {
                _yAxisMeasureList = value;
            }
        }

        public Hashtable BubbleSizeMeasureList
        {
            get
            {
                return _bubbleSizeMeasureList;
            }
            set
            {
                _bubbleSizeMeasureList = value;
            }
        }

        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        /// <summary>
        /// Returns the held legend object itself, not a copy, so Legend.HasLegend = false changes
        /// this instance directly.
        /// </summary>
        public legend Legend
        {
            get
            {
                return _legend;
            }
            set
            {
                _legend = value;
            }
        }

        public PlotArea ChartPlotArea
        {
            get
            {
                return _plotArea;
            }
            set
            {
                _plotArea = value;
            }
        }

        /// <summary>
        /// A new instance can reach ChartCanvas.ChartDataLabel.Label without null checks, because
        /// the canvas, its DataLabel and that LabelFormat are all created at construction.
        /// </summary>
        public Canvas ChartCanvas
        {
            get
            {
                return _canvas;
            }
            set
            {
                _canvas = value;
            }
        }

        /// <summary>
        /// Starts at -1 and changes only through the setter, so a reader seeing -1 cannot tell a
        /// fresh instance from one where -1 was assigned.
        /// </summary>
        private int _seriesGeneratorCount = -1;
        public int SeriesGeneratorCount
        {
            get
            {
                return _seriesGeneratorCount;
            }
            set
            {
                _seriesGeneratorCount = value;
            }
        }
    }
}
