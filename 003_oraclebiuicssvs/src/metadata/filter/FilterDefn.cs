/*
 * Carries a saved filter: an expression and the subject area it applies to. It is exchanged with
 * the server through paired ReadExternal and WriteExternal overrides. Each override handles
 * expression, then subjectArea, and only then the inherited MetadataObjDefn fields.
 */
namespace oracle.bi.ui.cs.svs.metadata.filter
{
    using oracle.bi.ui.cs.svs.model.expression;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class FilterDefn : MetadataObjDefn, IFilter
    {
        private Expression expression;
        private string subjectArea;
        public Expression Expression
        {
            get
            {
                return expression;
            }
            set
            {
                this.expression = value;
            }
        }

        public string SubjectArea
        {
            get
            {
                return subjectArea;
            }
            set
            {
                this.subjectArea = value;
            }
        }

        static FilterDefn()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.filter.FilterDefn", "oracle.bi.ui.cs.svs.metadata.filter.FilterDefn");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // Field order here must mirror WriteExternal exactly: expression, subjectArea, then
            // base fields. Each read consumes the next item in the stream, so the order carries
            // the meaning.
            this.expression = CSSerializer.ReadObject<Expression>(input);
            this.subjectArea = CSSerializer.ReadObject<string>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Written in the same order ReadExternal consumes them; reordering either side breaks
            // the exchange.
            CSSerializer.WriteObject(output, expression);
            CSSerializer.WriteObject(output, subjectArea);
            base.WriteExternal(output);
        }
    }
}
