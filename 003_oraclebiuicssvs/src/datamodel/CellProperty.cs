/*
 * Property keys for one cube cell, as passed to GetValue and returned by GetValuesPropEnum of
 * ICubeDataModelDescriptor. Members take implicit values from 0 in declaration order, so inserting
 * a member shifts the numbers of all that follow it.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public enum CellProperty
  {
    ITEM_ID,
    ITEM_DRILLABLE,
    ITEM_IS_DRILLED,
    ITEM_LEVEL_ID,
    ITEM_LEVEL,
    ITEM_LEVEL_EXTENT,
    ITEM_IS_TOTAL,
    ITEM_IS_SUBTOTAL,
    ITEM_GROUP_ID,
    ITEM_PARENT_START_SLICE,
    ITEM_POSITION,
    ITEM_SLICE_POSITION,
    ITEM_TOTAL_ID,
    ITEM_IS_BLANK,
    ITEM_IS_GROUP,
    ITEM_IS_CALC,
    ITEM_IS_MEASURE,
    ITEM_IS_MEASURE_ATTRIBUTE,
    ITEM_PARENT_LEVEL_ID,
    ITEM_HAS_DRILLSTEP,
    ITEM_PARENT_HAS_DRILLSTEP,
    DEFAULT_VALUE,
    KEY_VALUE,
    FORMAT_SPEC_ID,
    DATA_IS_TOTAL,
    DATA_MEASURE_ID,
    EMBEDDED_VALUE,
    FORMATTED_VALUE,
    RUNNINGBAL_DEFAULT_VALUE,
    RUNNINGBAL_FORMATTED_VALUE,
    /// <summary>
    /// Only NESTED_CUBE_MODEL carries a ClientVersion attribute, here with 4.0.
    /// </summary>
    [ClientVersion(new double[]{ 4.0 })]
    NESTED_CUBE_MODEL,
    RightAligned,
    UseURLFormatting

  };
}
