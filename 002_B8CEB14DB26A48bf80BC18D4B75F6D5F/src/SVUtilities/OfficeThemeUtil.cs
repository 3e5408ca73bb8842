/*
 * Holds one process-wide set of theme colors in static fields and paints WinForms controls with
 * them. CalculateOfficeThemeColors reads a gray level from Utils and derives the back color, fore
 * color and white/dark flag. Every apply method does nothing and returns false until
 * officeThemeEnabled is set, so CalculateOfficeThemeColors must run first. The plain
 * ApplyOfficeTheme overloads color a control and, for Form and UserControl, only its direct
 * children. The Recursive variants color the whole tree through ApplyThemeColors.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F;

namespace SVUtilities {
    public class OfficeThemeUtil : MarshalByRefObject {

        private static bool officeThemeEnabled = false;

        private static int themeBaseGrayColor = 255;
        private static Color themeBackColor = Color.White;
        private static Color themeForeColor = Color.Black;

        private static bool isThemeWhite = false;

        /// <summary>
        /// When the theme is off, nothing changes and the fields keep their prior values (initially
        /// white back, black fore, isThemeWhite false). For gray 255 the back color is white, the
        /// fore color black and isThemeWhite true. For gray 68 the back color is RGB(68,68,68), the
        /// fore color ControlLightLight and isThemeWhite false. Color.FromArgb throws if the gray
        /// value falls outside 0–255.
        /// </summary>
        public static void CalculateOfficeThemeColors() {
            if (Utils.IsOfficeThemeEnabled()){
                officeThemeEnabled = true;

                themeBaseGrayColor = Utils.getThemeBaseGrayColor();


                themeBackColor = Color.FromArgb(themeBaseGrayColor, themeBaseGrayColor, themeBaseGrayColor);
                themeForeColor = themeBaseGrayColor == 255 ? Color.Black : SystemColors.ControlLightLight;

                isThemeWhite = themeBaseGrayColor == 255 ? true : false;
            }
        }

        /// <summary>
        /// Only the flag is updated here. If it becomes true without CalculateOfficeThemeColors,
        /// the apply methods paint with the default white back and black fore.
        /// </summary>
        public static void SetOfficeThemeFlag() {
            officeThemeEnabled = Utils.IsOfficeThemeEnabled();
        }

        public static Boolean IsOfficeThemeEnabled() {
            return Utils.IsOfficeThemeEnabled();
        }

        /// <summary>
        /// isThemeWhite starts false, so before colors are calculated with the theme enabled this
        /// reports dark, even when no theme is on.
        /// </summary>
        public static Boolean IsOfficeThemeDark() {
            return (!isThemeWhite);
        }
        

        public static Boolean ApplyOfficeTheme(UserControl ctl) {
            if (officeThemeEnabled) { 
                ctl.BackColor = themeBackColor;
                ctl.ForeColor = themeForeColor;

                // Only direct children are recolored; controls nested inside child containers keep
                // their colors. Use ApplyOfficeThemeRecursive for whole trees.
                foreach (Control c in ctl.Controls) {
                    c.BackColor = ctl.BackColor;
                    c.ForeColor = ctl.ForeColor;
                }
            return true;
            } return false;
        }


        public static Boolean ApplyOfficeTheme(Form ctl) {
            if (officeThemeEnabled) {
                ctl.BackColor = themeBackColor;
                ctl.ForeColor = themeForeColor;

                foreach (Control c in ctl.Controls) {
                    c.BackColor = ctl.BackColor;
                    c.ForeColor = ctl.ForeColor;
                }
                return true;
            } return false;
        }

        public static Boolean ApplyOfficeTheme(Control ctl) {
            if (officeThemeEnabled) {
                ctl.BackColor = themeBackColor;
                ctl.ForeColor = themeForeColor;
                return true;
            } return false;
        }

        //individual function to set link label for dark theme.
        public static Boolean ApplyOfficeTheme(LinkLabel ctl) {
            // Overload resolution happens at compile time, so a LinkLabel held in a Control-typed
            // variable reaches the Control overload instead. This overload changes only LinkColor,
            // and only in a dark theme.
            if (officeThemeEnabled && !isThemeWhite) {
                ctl.LinkColor = themeForeColor;
                return true;
            } return false;
        }

        public static Color getBackColor() {
            return themeBackColor;
        }

        public static Color getForeColor() {
            return themeForeColor;
        }

        /// <summary>
        /// The form itself is colored here, then every descendant through ApplyThemeColors.
        /// </summary>
        public static bool ApplyOfficeThemeRecursive(Form ctl) {
            if (officeThemeEnabled) {
                ctl.BackColor = themeBackColor;
                ctl.ForeColor = themeForeColor;

                foreach (Control c in ctl.Controls) {

                    ApplyThemeColors(c);
                }
                return true;
            }
            return false;
        }

        public static bool ApplyOfficeThemeRecursive(UserControl ctl) {
            if (officeThemeEnabled) {
                ctl.BackColor = themeBackColor;
                ctl.ForeColor = themeForeColor;

                foreach (Control c in ctl.Controls) {

                    ApplyThemeColors(c);
                }
                return true;
            }
            return false;
        }

        public static void ApplyThemeColors(Control control) {




            // A grid gets its cell styles, background and borderless cells. Its own
            // BackColor/ForeColor and its child controls are not touched, and recursion stops at
            // the grid.
            if (control is DataGridView) {
                DataGridView dgv = (DataGridView)control;
                dgv.DefaultCellStyle.BackColor = themeBackColor;
                dgv.DefaultCellStyle.ForeColor = themeForeColor;
                dgv.RowsDefaultCellStyle.BackColor = themeBackColor;
                dgv.RowsDefaultCellStyle.ForeColor = themeForeColor;
                dgv.BackgroundColor = themeBackColor;
                dgv.CellBorderStyle = DataGridViewCellBorderStyle.None;
            }

            else {

                control.BackColor = themeBackColor;
                control.ForeColor = themeForeColor;

                // Recursion depth follows the nesting depth of the control tree.
                foreach (Control c in control.Controls) {

                    ApplyThemeColors(c);
                }
            }
            
        }

    }
}
