using System;
using System.Collections.Generic;
using GalraNoMessagePlayerLibrary;

namespace MessageEditor
{
    /// <summary>
    /// Prepares a page's actions for playback, grouped by element.
    /// </summary>
    internal class MessageActionBuilder
    {
        private MessageElementActionList[] MessageActions;
        private List<MessageAction> ActionList;

        private int m_intDuration;
        private MessagePage m_objCurrPage;

        /// <summary>
        /// Current Message Page.
        /// </summary>
        public MessagePage CurrPage
        {
            get { return m_objCurrPage; }
        }

        public MessageElementActionList[] getMessageActionList()
        {
            return MessageActions;
        }

        /// <summary>
        /// Constructor for this message action builder.
        /// </summary>
        /// <param name="msgpage">Message Page with action content.</param>
        public MessageActionBuilder(MessagePage msgpage)
        {
            ActionList = new List<MessageAction>();
            m_intDuration = msgpage.Duration;

            // Actions are cloned, so changes made here never reach the page's own action list.
            for (int i = 0; i < msgpage.ActionList.Count; i++)
                ActionList.Add(msgpage.ActionList[i].Clone());

            // Every element with no action of its own gets a default action spanning the whole
            // page duration, so each element appears in playback.
            for (int i = 0; i < msgpage.getElementCount(); i++)
            {
                if (!isMessageInActionList(msgpage.GetElementByIndex(i)))
                    ActionList.Add(new MessageAction(0, 0, msgpage.Duration, 5,
                        msgpage.GetElementByIndex(i).MessageID));
            }

            // Entries follow element index order, one per element, and hold only the actions whose
            // elementID matches that element's MessageID.
            MessageActions = new MessageElementActionList[msgpage.getElementCount()];

            for (int i = 0; i < msgpage.getElementCount(); i++)
            {
                MessageActions[i] = new MessageElementActionList(
                    buildActionListForMessage(msgpage.GetElementByIndex(i)));
            }

            m_objCurrPage = msgpage;
        }

        /// <summary>
        /// This count all the actions that is being built.
        /// </summary>
        /// <returns>Number of actions.</returns>
        public int getActionCount()
        {
            return ActionList.Count;
        }

        /// <summary>
        /// Build the list of actions belonging to the element.
        /// </summary>
        /// <param name="message">Element whose actions are collected.</param>
        /// <returns>Actions of the element.</returns>
        private List<MessageAction> buildActionListForMessage(MessageElement message)
        {
            // Actions keep the order they have in ActionList: page actions first, then the added
            // defaults.
            List<MessageAction> ret = new List<MessageAction>();
            for (int i = 0; i < ActionList.Count; i++)
            {
                if (ActionList[i].elementID == message.MessageID)
                    ret.Add(ActionList[i]);
            }
            return ret;
        }

        /// <summary>
        /// Checks if there is any actions on a particular message on the page.
        /// </summary>
        /// <param name="message">Message to be checked for any action.</param>
        /// <returns>No action (false) an action (true).</returns>
        private bool isMessageInActionList(MessageElement message)
        {
            for (int i = 0; i < ActionList.Count; i++)
            {
                if (ActionList[i].elementID == message.MessageID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets a specific action.
        /// </summary>
        /// <param name="i">Which index is action is located.</param>
        /// <returns>The action, or null if the index is out of range.</returns>
        public MessageAction getAction(int i)
        {
            if (i < 0 || i >= ActionList.Count)
                return null;
            return ActionList[i];
        }

        /// <summary>
        /// Looks up the element on the page captured at construction, not on any later page.
        /// </summary>
        public MessageElement getElementByID(int id)
        {
            return CurrPage.GetElementByID(id);
        }
    }
}
