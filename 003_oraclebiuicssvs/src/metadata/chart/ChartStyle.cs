/*
 * Holds the style settings for a chart as plain get/set properties over private fields: bar,
 * bubble, border, depth, effect, fill, funnel, gradient, line, pie and scatter options.
 * ReadExternal and WriteExternal move these settings through an AMF stream. Both methods visit the
 * fields in the same field-name order and then pass the stream to AbstractXMLizable, so the base
 * data follows the style values. The int and double fields use the stream's typed calls, while the
 * nullable enums, the nullable bool and the Color values go through CSSerializer. The static
 * constructor registers a class alias for this type.
 */
using System;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
   public class ChartStyle : AbstractXMLizable, IExternalizable
   {
      /// <summary>
      /// The Nullable fields can hold no value at all. The double and int fields cannot: they stay
      /// 0 until they are set or read. After a round trip, an unset double therefore looks the same
      /// as a real 0.
      /// </summary>
      private Nullable<ChartStyle__BarStyle> barStyle;
      /// <summary>
      /// Color values are passed whole to CSSerializer, not written member by member.
      /// </summary>
      private Color borderColor;
      private int bubblePercentSize;
      private Nullable<ChartStyle__BubbleValueAs> bubbleValueAs;
      private Nullable<ChartStyle__BorderType> chartBorderType;
      private double depthAngle;
      private double depthRadius;
      private Nullable<ChartStyle__ChartEffect> effect;
      private Nullable<ChartStyle__FillStyle> fillStyle;
      private Color funnelBorderColor;
      /// <summary>
      /// This field uses the same ChartStyle__BorderType enum as chartBorderType, but it is a
      /// separate field with its own slot in the stream.
      /// </summary>
      private Nullable<ChartStyle__BorderType> funnelBorderType;
      private Color funnelFillColor;
      private double funnelHeightRatio;
      private double funnelTargetFactor;
      private Nullable<bool> funnelTransparentFill;
      private double funnelViewAngle;
      private Color gradientColor;
      private Nullable<ChartStyle__GradientDirection> gradientDirection;
      private Nullable<ChartStyle__GradientType> gradientType;
      private Nullable<ChartStyle__LineStyle> lineStyle;
      private double pieDepth;
      private Nullable<ChartStyle__PieOutlineType> pieOutlineType;
      private double pieTilt;
      private Nullable<ChartStyle__ScatterStyle> scatterStyle;

      /// <summary>
      /// The runtime runs this once, before the first instance is created or any static member is
      /// used. The alias is therefore in place before any object of this class is built or read.
      /// </summary>
      static ChartStyle()
      {
         CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartStyle", "oracle.bi.ui.cs.svs.metadata.chart.ChartStyle");
      }

      public Nullable<ChartStyle__BarStyle> BarStyle
      {
         set { barStyle = value; }
         get { return barStyle; }
      }

      public Color BorderColor
      {
         set { borderColor = value; }
         get { return borderColor; }
      }

      public int BubblePercentSize
      {
         set { bubblePercentSize = value; }
         get { return bubblePercentSize; }
      }

      public Nullable<ChartStyle__BubbleValueAs> BubbleValueAs
      {
         set { bubbleValueAs = value; }
         get { return bubbleValueAs; }
      }

      public Nullable<ChartStyle__BorderType> ChartBorderType
      {
         set { chartBorderType = value; }
         get { return chartBorderType; }
      }

      public double DepthAngle
      {
         set { depthAngle = value; }
         get { return depthAngle; }
      }

      public double DepthRadius
      {
         set { depthRadius = value; }
         get { return depthRadius; }
      }

      public Nullable<ChartStyle__ChartEffect> Effect
      {
         set { effect = value; }
         get { return effect; }
      }

      public Nullable<ChartStyle__FillStyle> FillStyle
      {
         set { fillStyle = value; }
         get { return fillStyle; }
      }

      public Color FunnelBorderColor
      {
        set { funnelBorderColor = value; }
        get { return funnelBorderColor; }
      }

      public Nullable<ChartStyle__BorderType> FunnelBorderType
      {
        set { funnelBorderType = value; }
        get { return funnelBorderType; }
      }

      public Color FunnelFillColor
      {
        set { funnelFillColor = value; }
        get { return funnelFillColor; }
      }

      public double FunnelHeightRatio
      {
        set { funnelHeightRatio = value; }
        get { return funnelHeightRatio; }
      }

      public double FunnelTargetFactor
      {
        set { funnelTargetFactor = value; }
        get { return funnelTargetFactor; }
      }

      public Nullable<bool> FunnelTransparentFill
      {
        set { funnelTransparentFill = value; }
        get { return funnelTransparentFill; }
      }

      public double FunnelViewAngle
      {
        set { funnelViewAngle = value; }
        get { return funnelViewAngle; }
      }

      public Color GradientColor
      {
        set { gradientColor = value; }
        get { return gradientColor; }
      }

      public Nullable<ChartStyle__GradientDirection> GradientDirection
      {
        set { gradientDirection = value; }
        get { return gradientDirection; }
      }

      public Nullable<ChartStyle__GradientType> GradientType
      {
        set { gradientType = value; }
        get { return gradientType; }
      }

      public Nullable<ChartStyle__LineStyle> LineStyle
      {
        set { lineStyle = value; }
        get { return lineStyle; }
      }

      public double PieDepth
      {
        set { pieDepth = value; }
        get { return pieDepth; }
      }

      public Nullable<ChartStyle__PieOutlineType> PieOutlineType
      {
        set { pieOutlineType = value; }
        get { return pieOutlineType; }
      }

      public double PieTilt
      {
        set { pieTilt = value; }
        get { return pieTilt; }
      }

      public Nullable<ChartStyle__ScatterStyle> ScatterStyle
      {
        set { scatterStyle = value; }
        get { return scatterStyle; }
      }


      /// <summary>
      /// This method must read exactly what WriteExternal writes, slot for slot, and each line
      /// mirrors the line at the same position there. Swapping two reads, or adding a field to only
      /// one method, shifts every later value. For example, swapping pieDepth and pieTilt (both
      /// doubles) would trip no cast, and the two values would silently trade places.
      /// </summary>
      public override void ReadExternal(AMFObjectInput input)
      {
         // Each cast on a CSSerializer result can throw InvalidCastException if the slot holds an
         // incompatible value. That is the usual sign that reads and writes have gone out of
         // order.
         barStyle = (Nullable<ChartStyle__BarStyle>)CSSerializer.ReadObject(input);

         borderColor = (Color)CSSerializer.ReadObject(input);

         // bubblePercentSize is the only int field, so it is read with ReadInt to match the
         // WriteInt at the same position rather than through CSSerializer.
         bubblePercentSize = input.ReadInt();

         bubbleValueAs = (Nullable<ChartStyle__BubbleValueAs>)CSSerializer.ReadObject(input);

         chartBorderType = (Nullable<ChartStyle__BorderType>)CSSerializer.ReadObject(input);

         depthAngle = input.ReadDouble();

         depthRadius = input.ReadDouble();

         effect = (Nullable<ChartStyle__ChartEffect>)CSSerializer.ReadObject(input);

         fillStyle = (Nullable<ChartStyle__FillStyle>)CSSerializer.ReadObject(input);

         funnelBorderColor = (Color)CSSerializer.ReadObject(input);

         funnelBorderType = (Nullable<ChartStyle__BorderType>)CSSerializer.ReadObject(input);

         funnelFillColor = (Color)CSSerializer.ReadObject(input);

         funnelHeightRatio = input.ReadDouble();

         funnelTargetFactor = input.ReadDouble();

         funnelTransparentFill = (Nullable<bool>)CSSerializer.ReadObject(input);

         funnelViewAngle = input.ReadDouble();

         gradientColor = (Color)CSSerializer.ReadObject(input);

         gradientDirection = (Nullable<ChartStyle__GradientDirection>)CSSerializer.ReadObject(input);

         gradientType = (Nullable<ChartStyle__GradientType>)CSSerializer.ReadObject(input);

         lineStyle = (Nullable<ChartStyle__LineStyle>)CSSerializer.ReadObject(input);

         pieDepth = input.ReadDouble();

         pieOutlineType = (Nullable<ChartStyle__PieOutlineType>)CSSerializer.ReadObject(input);

         pieTilt = input.ReadDouble();

         scatterStyle = (Nullable<ChartStyle__ScatterStyle>)CSSerializer.ReadObject(input);

         // The base data is read last because WriteExternal writes it last. The 24 style slots
         // come first in this object's part of the stream.
         base.ReadExternal(input);
      }

      /// <summary>
      /// Writes all 24 fields in field-name order, then the base class data. Any change here needs
      /// the same change at the same position in ReadExternal.
      /// </summary>
      public override void WriteExternal(AMFObjectOutput output)
      {
         CSSerializer.WriteObject(output, barStyle);

         CSSerializer.WriteObject(output, borderColor);

         output.WriteInt(bubblePercentSize);

         CSSerializer.WriteObject(output, bubbleValueAs);

         CSSerializer.WriteObject(output, chartBorderType);

         // The doubles use WriteDouble directly and have no null form. Only the nullable and
         // object-typed fields go through CSSerializer.WriteObject.
         output.WriteDouble(depthAngle);

         output.WriteDouble(depthRadius);

         CSSerializer.WriteObject(output, effect);

         CSSerializer.WriteObject(output, fillStyle);

         CSSerializer.WriteObject(output, funnelBorderColor);

         CSSerializer.WriteObject(output, funnelBorderType);

         CSSerializer.WriteObject(output, funnelFillColor);

         output.WriteDouble(funnelHeightRatio);

         output.WriteDouble(funnelTargetFactor);

         CSSerializer.WriteObject(output, funnelTransparentFill);

         output.WriteDouble(funnelViewAngle);

         CSSerializer.WriteObject(output, gradientColor);

         CSSerializer.WriteObject(output, gradientDirection);

         CSSerializer.WriteObject(output, gradientType);

         CSSerializer.WriteObject(output, lineStyle);

         output.WriteDouble(pieDepth);

         CSSerializer.WriteObject(output, pieOutlineType);

         output.WriteDouble(pieTilt);

         CSSerializer.WriteObject(output, scatterStyle);

         base.WriteExternal(output);
      }
   }
}
