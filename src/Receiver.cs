    /// <summary>
    /// Receiver keeps the latest text for several kinds of data (info, device, phy, link,
    /// temperature, fan, power, voltage and Data2), plus a send-finished flag, in static fields, so
    /// every instance reads and writes the same values. Producers push text in two ways: calling
    /// sync raises DataReceiverEvent, and assigning Data2 raises DataReceiverEvent2. Both events
    /// run their handlers synchronously on the caller's thread, and the other property setters
    /// raise no event.
    /// </summary>
    delegate void SocketEH(string str);
    delegate void SocketEH2(string str);

    class Receiver
    {
        /// <summary>
        /// Static storage is shared by all Receiver instances, so a value set through one instance
        /// is returned by any other; each slot starts null until assigned.
        /// </summary>
        private static string m_Data2 = null;
        private static string  m_InfoData = null;
        private static string m_DevData = null;
        private static string m_PhyData = null;
        private static string m_LinkData = null;
        private static string m_TempData = null;
        private static string m_FanData = null;
        private static string m_PwrData = null;
        private static string m_VoltageData = null;
        /// <summary>
        /// Starts false and changes only through the SendFinish setter.
        /// </summary>
        private static bool m_SendFinish = false;
        public event SocketEH DataReceiverEvent;
        protected void OnDataReceiverEvent(string str)
        {
            // Copying the delegate to a local before the null check means a handler removed by
            // another thread between the check and the call cannot cause a null invocation.
            SocketEH handler = this.DataReceiverEvent;
            if (handler != null)
            {
                handler(str);
            }
        }      
        public event SocketEH2 DataReceiverEvent2;
        protected void OnDataReceiverEvent2(string str)
        {
            SocketEH2 handler = this.DataReceiverEvent2;
            if (handler != null)
            {
                handler(str);
            }
        }
        /// <summary>
        /// Passes str straight to DataReceiverEvent subscribers and stores nothing; with no
        /// subscribers the call does nothing.
        /// </summary>
        public void sync(string str)
        {
            this.OnDataReceiverEvent(str);
        }
        public bool SendFinish
        {
            get
            {
                return m_SendFinish;
            }
            set
            {
                m_SendFinish = value;
            }
        }
            
        public string InfoData
        {
            get
            {
                return m_InfoData;
            }
            set
            {
                m_InfoData = value;
            }
        }  
        public string PhyData
        {
            get
            {
                return m_PhyData;
            }
            set
            {
                m_PhyData = value;
            }
        }
        public string DevData
        {
            get
            {
                return m_DevData;
            }
            set
            {
                m_DevData = value;
            }
        }
        public string LinkData
        {
            get
            {
                return m_LinkData;
            }
            set
            {
                    m_LinkData = value;
            }
        }
        public string TempData
        {
            get
            {
                return m_TempData;
            }
            set
            {
                m_TempData = value;
            }
        }
        public string FanData
        {
            get
            {
                return m_FanData;
            }
            set
            {
                m_FanData  = value;
            }
        }
        public string PwrData
        {
            get
            {
                return m_PwrData;

            }
            set
            {
               
                m_PwrData = value;
            }
        }
        public string VoltageData
        {
            get
            {
                return m_VoltageData;
            }
            set
            {
                m_VoltageData = value;
            }
        }  
        public string Data2
        {
            get
            {
                return m_Data2;
            }
             set
             {
                // The value is stored before the event fires, so a handler that reads Data2 sees
                // the new value; the event fires on every assignment, even when the value is
                // unchanged or null.
                m_Data2 = value;
                this.OnDataReceiverEvent2 (value);
             }
        }
        
    }
