using System;
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util.remoting;
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.fwk.util.remoting.messages
{
    /// <summary>
    /// This is the base class for all BI remoting messages.
    /// It defines those properties that are common to all messages that are sent or received by remoting services.
    /// It is not intended for this class to be instantiated directly.  Rather, one of its subclasses will be used.
    /// </summary>
    public class AbstractMessage : IMessage
    {
        /// <summary>
        /// Base for all messages; equality and hashing use messageId when it is set.
        /// </summary>
        public AbstractMessage()
        {

        }

        /// <summary>
        /// The special header containing the endpoint URI.
        /// </summary>
        public static readonly String ENDPOINT_HEADER = "DSEndpoint";

        /// <summary>
        /// The special header containing the messaging id for a MessageAgent.
        /// </summary>
        public static readonly String FLEX_CLIENT_ID_HEADER = "DSId";

        /// <summary>
        /// The Message body carries the msg being sent.
        /// </summary>        
        protected Object _body;

        /// <summary>
        /// The clientId property is set when the message
        /// passes through a service adapter.
        /// This is at the discretion of the endpoint. 
        /// </summary>        
        protected String _clientId;

        /// <summary>
        /// The clientVersion property is passed in the server packet header,
        /// it helps in identifying the version of the client making the request
        /// </summary>
        protected String _clientVersion;

        /// <summary>
        /// The message destination.     
        /// This is equal to the server-side adapter.id attribute.
        /// An example is 'UserRegistrar'.
        /// </summary>        
        protected String _destination;

        /// <summary>
        /// The headers map. 
        /// </summary>
        protected FlexMap<String, Object> _headers;

        /// <summary>
        /// The unique id of a message.
        /// It is created by the client.     
        /// </summary>        
        protected String _messageId;

        /// <summary>
        /// Specifies how long the message will live in its messaging destination. 
        /// The value is in milliseconds.
        /// If -1, the message lives forever.
        /// </summary>        
        protected long _timeToLive;

        /// <summary>
        /// The timestamp is set when the message first arrives at its messaging endpoint. 
        /// This is at the discretion of the endpoint.     
        /// The client is free to use this property as it wishes.
        /// </summary>        
        protected long _timestamp;

        public Object body
        {
            get { return _body; }
            set { _body = value; }
        }

        public String clientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }

        public String clientVersion
        {
            get { return _clientVersion; }
            set { _clientVersion = value; }
        }

        public String destination
        {
            get { return _destination; }
            set { _destination = value; }
        }

        /// <summary>
        /// Reading the headers never returns null, because an empty map is created on first access.
        /// </summary>
        public FlexMap<String, Object> headers
        {
            get
            {
                if (_headers == null)
                {
                    _headers = new FlexMap<String, Object>();
                }
                return _headers;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                if (_headers == null)
                {
                    _headers = new FlexMap<String, Object>();
                }
                // The argument is never stored; AddAll is called on it with the existing headers.
                value.AddAll<String, Object>(_headers);
            }
        }

        public String messageId
        {
            get { return _messageId; }
            set { _messageId = value; }
        }

        public long timeToLive
        {
            get { return _timeToLive; }
            set { _timeToLive = value; }
        }

        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// A null value removes the header instead of storing null.
        /// </summary>
        public void SetHeader(String headerName, Object headerValue)
        {
            if (headerValue == null)
            {
                headers.Remove(headerName);
                return;
            }
            headers[headerName] = headerValue;
        }

        public bool headerExists(String headerName)
        {
            return headers != null && headers.ContainsKey(headerName);
        }

        /// <summary>
        /// Messages with equal non-null ids are equal. A message without an id equals only itself.
        /// </summary>
        public bool equals(Object target)
        {
            if (!(target is IMessage))
            {
                return false;
            }
            if (this.messageId == null)
            {
                // Only compare object identity.
                return this == target;
            }

            IMessage targetMessage = (IMessage)target;
            if (messageId.Equals(targetMessage.messageId))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches equals: the id hash when an id is set, otherwise the identity hash.
        /// </summary>
        public override Int32 GetHashCode()
        {
            if (messageId == null)
                return base.GetHashCode();

            return messageId.GetHashCode();
        }

        public override String ToString()
        {
            return ClassUtil.ToStr(this);
        }

        /// <summary>
        /// Returns a copy of this message.
        /// The clone will contain the content of the cloned message.
        /// The clone will refer to the same instance of the body content and not a clone of the body content.
        /// </summary>
        /// <returns>A copy of this message.</returns>
        public virtual object Clone()
        {
            // A shallow copy shares the body; headers are copied into a new map so changes to one
            // message's headers leave the other's alone.
            AbstractMessage clonedMessage = (AbstractMessage)this.MemberwiseClone();
            if (_headers != null)
            {
                //call the copy constructor
                clonedMessage._headers = new FlexMap<String, Object>(this._headers);
            }
            return clonedMessage;
        }


    }
}
