// Stands in for Excel-DNA's ExcelDna.Integration.Rtd.ExcelRtdServer and its nested Topic, as the
// add-in's RtdServer and RtdSubscriber use them. The host program (stubs/ExcelHost) creates the
// server and connects and disconnects its topics.
using System.Collections.Generic;

namespace ExcelDna.Integration.Rtd
{
    public class ExcelRtdServer
    {
        public class Topic
        {
            private readonly object _lock = new object();
            private object _value;

            public ExcelRtdServer Server { get; }
            public int TopicId { get; }

            public Topic(ExcelRtdServer server, int topicId) : this(server, topicId, null) { }

            public Topic(ExcelRtdServer server, int topicId, object initialValue)
            {
                Server = server;
                TopicId = topicId;
                _value = initialValue;
            }

            public object Value
            {
                get { lock (_lock) return _value; }
            }

            /// <summary>Sets a new value; Excel recalculates the cells that show the topic.</summary>
            public void UpdateValue(object value)
            {
                lock (_lock) _value = value;
                HostLink.Host.TopicUpdated(this);
            }

            /// <summary>Asks Excel to recalculate the cells that show the topic.</summary>
            public void UpdateNotify()
            {
                HostLink.Host.TopicUpdated(this);
            }

            internal void SetValueQuietly(object value)
            {
                lock (_lock) _value = value;
            }
        }

        protected virtual Topic CreateTopic(int topicId, IList<string> topicInfo)
        {
            return new Topic(this, topicId);
        }

        /// <summary>Returns the value the topic's cells show first.</summary>
        protected virtual object ConnectData(Topic topic, IList<string> topicInfo, ref bool newValues)
        {
            return topic.Value;
        }

        protected virtual void DisconnectData(Topic topic)
        {
        }

        // Entry points for the host: Excel's ConnectData/DisconnectData calls.
        internal Topic HostConnect(int topicId, IList<string> topicInfo)
        {
            var topic = CreateTopic(topicId, topicInfo);
            bool newValues = true;
            topic.SetValueQuietly(ConnectData(topic, topicInfo, ref newValues));
            return topic;
        }

        internal void HostDisconnect(Topic topic)
        {
            DisconnectData(topic);
        }
    }
}
