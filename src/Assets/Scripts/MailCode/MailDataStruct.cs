/*
 * Holds one mail message's fields and its attachment list as a plain data object with no
 * behaviour.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MailSystem
{
    public class MailDataStruct
    {
        public int id { get; set; }
        public string title { get; set; }
        public string content { get; set; }
        public string fromName { get; set; }
        public int type { get; set; }
        public bool isRead { get; set; }
        public int serverTime { get; set; }
        public int localTime { get; set; }

        /// <summary>
        /// Not initialized here, so this stays null until something assigns a list.
        /// </summary>
        public List<AttachMentProperty> attachMent;
    }
}
