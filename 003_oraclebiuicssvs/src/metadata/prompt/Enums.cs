// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.metadata.prompt
{
    public enum ConstrainPromptDefn__ConstrainType
    {
        /// <summary>
        /// The three prefixed members are 0 to 2, None is 3 and All is 4, so
        /// default(ConstrainPromptDefn__ConstrainType) is the LIMIT member, not None.
        /// </summary>
        ConstrainPromptDefn__ConstrainType__LIMIT, ConstrainPromptDefn__ConstrainType__FORMULA, ConstrainPromptDefn__ConstrainType__LIMITONPREVIOUS, None, All
    }

    public enum CustomWidthDefn__UsingType
    {
    }

    public enum PromptCollectionDefn__GoOption
    {
    }

    public enum PromptCollectionDefn__Layout
    {
    }

    public enum PromptCollectionDefn__Scope
    {
    }

    public enum PromptDefaultValuesDefn__Type
    {
    }

    public enum PromptOperatorDefn__Operator
    {
        /// <summary>
        /// PROMPT_USER is 0 and the default. IN is 2 and In is 17; they are distinct values, and
        /// Enum.Parse without ignoreCase chooses between them by exact spelling.
        /// </summary>
        PROMPT_USER, BETWEEN, IN, NOT_IN, LESS, GREATER, GREATER_OR_EQ, LESS_OR_EQ, CONTAINS_ANY, CONTAINS_ALL, BEGIN_WITH, BOTTOM, ENDS_WITH, NOT_CONTAINS, TOP, LIKE, NOT_LIKE, In, ISNULL, ISNOTNULL, ISLIKE, ISNOTLIKE, PROMPTED
    }

    public enum PromptSourceDefn__Type
    {
        /// <summary>
        /// NONE is the sole member and has value 0, so default(PromptSourceDefn__Type) is NONE.
        /// </summary>
        NONE
    }

    public enum PromptStepDefn__Action
    {
    }

    public enum PromptVariableDefn__LocationType
    {
    }

    public enum PromptVariableDefn__VariableType
    {
    }

    public enum SliderPromptUIControlDefn__ControlSize
    {
    }

    public enum SliderPromptUIControlDefn__LabelLocation
    {
    }

    public enum SliderPromptUIControlDefn__Orientation
    {
    }
}
