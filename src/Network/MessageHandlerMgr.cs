/*
 * Routes received bodies by id. Registering stores both the delegate chain and the body type T; a
 * receiver asks GetMessageType what to read a body as, then HandleMsg invokes the chain with it.
 * Entries in the two dictionaries are added and removed together.
 */
using System;
using System.Collections.Generic;
namespace Network
{
    /// <summary>
    /// The managed handlers of a network, by message id: the body type each id is read as, and the
    /// delegates a received body is handed to.
    /// </summary>
    public class MessageHandlerMgr
    {
        private Dictionary<int, Type> m_MessageTypes = new Dictionary<int, Type>();
        private Dictionary<int, Delegate> m_Handlers = new Dictionary<int, Delegate>();
        public void RegisterDelegate<T>(int msgId, Action<T> handler)
        {
            Delegate old;
            this.m_Handlers.TryGetValue(msgId, out old);
            // The cast yields null when the stored chain is of another Action type, so registering
            // a second T under an id replaces its handlers rather than combining; the same handler
            // added twice runs twice.
            this.m_Handlers[msgId] = Delegate.Combine(old as Action<T>, handler);
            this.m_MessageTypes[msgId] = typeof(T);
        }
        public void RemoveDelegate<T>(int msgId, Action<T> handler)
        {
            Delegate old;
            if (this.m_Handlers.TryGetValue(msgId, out old))
            {
                // Delegate.Remove drops the last matching occurrence; when nothing is left, the id
                // and its type are both forgotten, so GetMessageType then returns null.
                Delegate rest = Delegate.Remove(old, handler);
                if (rest == null)
                {
                    this.m_Handlers.Remove(msgId);
                    this.m_MessageTypes.Remove(msgId);
                    return;
                }
                this.m_Handlers[msgId] = rest;
            }
        }
        public Type GetMessageType(short msgId)
        {
            Type type;
            this.m_MessageTypes.TryGetValue(msgId, out type);
            return type;
        }
        public void HandleMsg(short msgId, object msgBody)
        {
            Delegate handler;
            if (this.m_Handlers.TryGetValue(msgId, out handler))
            {
                // DynamicInvoke checks msgBody against T at run time and wraps a handler's
                // exception in a TargetInvocationException; an id with no handler is ignored.
                handler.DynamicInvoke(msgBody);
            }
        }
    }
}
