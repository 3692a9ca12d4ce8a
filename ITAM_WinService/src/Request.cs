/*
 * Holds a status code, a message, an authorization value and a payload as plain read-write
 * properties. A new instance starts with status 1 and message "Success".
 */
using System;

namespace ITAM_WinService
{
    public class Request
    {
        private int m_RequestStatus;
        private String m_RequestMessage;
        /// <summary>
        /// Typed as Object, so any value can be assigned; how it is serialized depends on the
        /// serializer that receives it.
        /// </summary>
        private Object m_RequestAuthorization;
        private Object m_RequestObject;

        public Request()
        {
            // 1 is also the value the put_ methods in API_Manager treat as success in server
            // replies.
            RequestStatus = 1;
            RequestMessage = "Success";
        }

        public int RequestStatus
        {
            get { return m_RequestStatus; }
            set { m_RequestStatus = value; }
        }

        public String RequestMessage
        {
            get { return m_RequestMessage; }
            set { m_RequestMessage = value; }
        }

        public Object RequestAuthorization
        {
            get { return m_RequestAuthorization; }
            set { m_RequestAuthorization = value; }
        }

        public Object RequestObject
        {
            get { return m_RequestObject; }
            set { m_RequestObject = value; }
        }
    }
}
