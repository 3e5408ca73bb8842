/*
 * Describes one selection step: calculated items, member and custom group definitions, step id,
 * category, type and template data, all carried over AMF. ReadExternal and WriteExternal walk the
 * fields in the same alphabetical order and then defer to AbstractXMLizable, so both lists must
 * change together whenever a field is added. Fields tagged with [ClientVersion] pass that same
 * version number to their serializer calls. The static constructor registers aliases for this type
 * and for the element types of its lists.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.metadata
{
    public class SelectionStep: AbstractXMLizable, IExternalizable
    {
        private List<CalcItem> calcItemList;
        /// <summary>
        /// Nullable enum, so an unset category is null rather than the enum's first value; the
        /// reader casts the boxed object straight to this nullable type.
        /// </summary>
        private SelectionStep__StepCategory? category;

        /// <summary>
        /// Tagged 4.0, the highest version among these fields; the matching read and write calls
        /// pass 4.0 as well.
        /// </summary>
        [ClientVersion(4.0)]
        private List<CustomGroupDef> customGroupDefList;

        private List<MemberGroupDef> defList;

        [ClientVersion(1.2)]
        private bool overridable;

        private string stepId;

        [ClientVersion(1.2)]
        private SelectionStep__StepTemplateCategory? templateCategory;

        /// <summary>
        /// Plain int, so unlike the nullable enums it is 0 when no template is set.
        /// </summary>
        [ClientVersion(1.2)]
        private int templateID;

        private SelectionStep__StepType? type;

        public List<CalcItem> CalcItemList
        {
            get
            {
                return this.calcItemList;
            }
            set
            {
                this.calcItemList = value;
            }
        }

        public SelectionStep__StepCategory? Category
        {
            get
            {
                return this.category;
            }
            set
            {
                this.category = value;
            }
        }

        public List<CustomGroupDef> CustomGroupDefList
        {
            get
            {
                return this.customGroupDefList;
            }
            set
            {
                this.customGroupDefList = value;
            }
        }

        public List<MemberGroupDef> DefList
        {
            get
            {
                return this.defList;
            }
            set
            {
                this.defList = value;
            }
        }

        public bool Overridable
        {
            get
            {
                return this.overridable;
            }
            set
            {
                this.overridable = value;
            }
        }

        public string StepId
        {
            get
            {
                return this.stepId;
            }
            set
            {
                this.stepId = value;
            }
        }

        public SelectionStep__StepTemplateCategory? TemplateCategory
        {
            get
            {
                return this.templateCategory;
            }
            set
            {
                this.templateCategory = value;
            }
        }

        public int TemplateID
        {
            get
            {
                return this.templateID;
            }
            set
            {
                this.templateID = value;
            }
        }

        public SelectionStep__StepType? Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        override public void ReadExternal(AMFObjectInput input)
        {
            // Lists are read with ReadGenericObject and an explicit List<T> type, while scalar
            // objects use ReadObject; each explicit cast throws InvalidCastException if the
            // returned object is of a different type, and lets null through.
            calcItemList = (List<CalcItem>) CSSerializer.ReadGenericObject(input, typeof(List<CalcItem>));
            category = (SelectionStep__StepCategory?) CSSerializer.ReadObject(input);
            customGroupDefList = (List<CustomGroupDef>) CSSerializer.ReadGenericObject(input, typeof(List<CustomGroupDef>), 4.0);
            defList = (List<MemberGroupDef>) CSSerializer.ReadGenericObject(input, typeof(List<MemberGroupDef>));
            // Primitive fields that carry a version use the version-taking ReadBoolean and ReadInt
            // overloads, passing the same 1.2 as their [ClientVersion] tag.
            overridable = input.ReadBoolean(1.2);
            stepId = (string) CSSerializer.ReadObject(input);
            templateCategory = (SelectionStep__StepTemplateCategory?) CSSerializer.ReadObject(input, 1.2);
            templateID = input.ReadInt(1.2);
            type = (SelectionStep__StepType?) CSSerializer.ReadObject(input);
            // Base state is read last because WriteExternal writes it last.
            base.ReadExternal(input);
        }

        override public void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, calcItemList);
            CSSerializer.WriteObject(output, category);
            // Each version argument here mirrors the one on the matching read call, so both sides
            // agree on which fields are tied to which version.
            CSSerializer.WriteObject(output, customGroupDefList, 4.0);
            CSSerializer.WriteObject(output, defList);
            output.WriteBoolean(overridable, 1.2);
            CSSerializer.WriteObject(output, stepId);
            CSSerializer.WriteObject(output, templateCategory, 1.2);
            output.WriteInt(templateID, 1.2);
            CSSerializer.WriteObject(output, type);
            base.WriteExternal(output);
        }

        static SelectionStep()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.SelectionStep", "oracle.bi.ui.cs.svs.metadata.SelectionStep");
            // Aliases for the list element types are registered here as well; MemberGroupDef's
            // alias maps names in the model namespace rather than metadata, matching where that
            // type is imported from.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.CalcItem", "oracle.bi.ui.cs.svs.metadata.CalcItem");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.CustomGroupDef", "oracle.bi.ui.cs.svs.metadata.CustomGroupDef");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.MemberGroupDef", "oracle.bi.ui.cs.svs.model.MemberGroupDef");
        }

        public SelectionStep()
        {
        }
    }
}
