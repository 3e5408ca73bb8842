/*
 * Holds the text formatting of a label in the nested LabelFormat class: text, orientation, color,
 * size, family, style and effect are plain string properties over private fields, with no
 * validation or conversion.
 */
namespace PELMELIO.Common
{
	#region FormatProperty Definition
    public class FormatProperty
    {
        public class LabelFormat
        {
            private string _color;
            private string _size;
            private string _family;
            private string _style;
            private string _effect;
            private string _text;
            private string _orientation;

            public string Text { get { return _text; } set { _text = value; } }

            public string Orientation { get { return _orientation; } set { _orientation = value; } }
            public string Color
            {
                get { return _color; }
                set { _color = value; }
            }

            public string Size
            {
                get { return _size; }
                set { _size = value; }
            }

            public string Family
            {
                get { return _family; }
                set { _family = value; }
            }

            public string Style
            {
                get { return _style; }
                set { _style = value; }
            }

            public string Effect
            {
                get { return _effect; }
                set { _effect = value; }
            }

            public bool IsHidden
            {
                get { return _isHidden; }
                set { _isHidden = value; }
            }

            /// <summary>
            /// IsHidden reads true on a new LabelFormat until set to false, while every string
            /// property reads null until assigned.
            /// </summary>
            bool _isHidden = true;
            public LabelFormat()
            { }
        }
    }
	#endregion

}
