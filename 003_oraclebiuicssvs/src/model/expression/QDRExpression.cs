/*
 * Pairs an expression with a QDR value and serializes both over AMF before the Expression base
 * content. The class is marked with ClientVersion 1.2.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	[ClientVersion(1.2)]
	public class QDRExpression : Expression, IExternalizable
	{
		private Expression expr;
		private QDR qdr;
		public Expression Expr
		{
			get
			{
				return expr;
			}
			set
			{
				this.expr = value;
			}
		}
		public QDR Qdr
		{
			get
			{
				return qdr;
			}
			set
			{
				this.qdr = value;
			}
		}
		public override void ReadExternal(AMFObjectInput input)
		{
			expr = (Expression)CSSerializer.ReadObject(input);
			qdr = (QDR)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			// When VersionUtil reports that output.TargetVersion does not support 1.2, only the
			// base content is written, and expr and qdr are left off the stream.
			if (!VersionUtil.isSupportedByServer(output.TargetVersion, 1.2))
			{
				base.WriteExternal(output);
				return;
			}
			CSSerializer.WriteObject(output, expr);
			CSSerializer.WriteObject(output, qdr);
			base.WriteExternal(output);
		}
		static QDRExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.QDRExpression", "oracle.bi.ui.cs.svs.model.expression.QDRExpression");
		}
	}
}
