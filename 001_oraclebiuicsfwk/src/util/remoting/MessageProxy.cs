/*
 * Proxy for IMessage types that maps the five message classes to their Flex messaging class names.
 * The constructor registers each Flex name as an alias of the same-named class in the messages
 * namespace. GetAliasClassName builds the outgoing name by putting flex.messaging.messages. in
 * front of the runtime type's short name, so a CommandMessage goes out as
 * flex.messaging.messages.CommandMessage.
 */
namespace oracle.bi.ui.cs.fwk.util.remoting
{
    using oracle.bi.ui.cs.fwk.util.remoting.messages;
    using System;

    public class MessageProxy : ClassProxy
    {
        public MessageProxy(Type targetClass)
            : base(targetClass)
        {
            if (!typeof(IMessage).IsAssignableFrom(targetClass))
            {
                throw new ArgumentException("Invalid non-Message target class for MessageProxy: " + targetClass.FullName);
            }
            proxySvs.RegisterAlias("flex.messaging.messages.CommandMessage", "oracle.bi.ui.cs.fwk.util.remoting.messages.CommandMessage");
            proxySvs.RegisterAlias("flex.messaging.messages.RemotingMessage", "oracle.bi.ui.cs.fwk.util.remoting.messages.RemotingMessage");
            proxySvs.RegisterAlias("flex.messaging.messages.ErrorMessage", "oracle.bi.ui.cs.fwk.util.remoting.messages.ErrorMessage");
            proxySvs.RegisterAlias("flex.messaging.messages.AcknowledgeMessage", "oracle.bi.ui.cs.fwk.util.remoting.messages.AcknowledgeMessage");
            proxySvs.RegisterAlias("flex.messaging.messages.AsyncMessage", "oracle.bi.ui.cs.fwk.util.remoting.messages.AsyncMessage");
        }

        public override String GetAliasClassName(Object obj)
        {
            // Uses the short type name only, so the namespace of the runtime type is dropped; null
            // gives null.
            if (obj != null) return "flex.messaging.messages." + obj.GetType().Name;

            return null;
        }
    }
}
