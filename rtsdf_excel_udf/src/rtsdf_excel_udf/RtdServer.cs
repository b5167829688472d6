/*
 * Acts as the Excel RTD server whose topics show study results, each keyed by the single topic
 * string the formula functions pass to RTD. A process-wide dictionary maps each key to its
 * subscription. The formula functions add or refresh an entry, then CreateTopic, ConnectData and
 * DisconnectData look the key up to seed, attach and detach topics.
 */
using ExcelDna.Integration;
using ExcelDna.Integration.Rtd;
using System;
using System.Collections;
using System.Collections.Generic;

namespace rtsdf_excel_udf
{
    public class RtdServer : ExcelRtdServer
    {
        public static RtdSubscriptions Subscriptions = new RtdSubscriptions();

        protected override Topic CreateTopic(int topicId, IList<string> topicInfo)
        {
            object defaultValue = ExcelMissing.Value;
            RtdSubscription rtdSubscription = null;
            if (Subscriptions.TryGetValue(topicInfo[0], out rtdSubscription)) defaultValue = rtdSubscription.Study.DefaultValue;
            // A topic with no entry, or whose study default is ExcelMissing, shows the placeholder
            // only when that setting is a string; otherwise it starts as ExcelMissing.
            if (defaultValue is ExcelMissing && UDF.AddinSettings.NAPlaceholder is string) defaultValue = UDF.AddinSettings.NAPlaceholder;
            return new RtdSubscriber(this, topicId, topicInfo[0], defaultValue);
        }

        protected override object ConnectData(Topic topic, IList<string> topicInfo, ref bool newValues)
        {
            RtdSubscriber rtdTopic = (RtdSubscriber)topic;
            // The formula call adds the entry before its RTD call creates the topic; a topic that
            // Excel reconnects before that call (e.g. when it reopens a saved book) has none yet and
            // is left unsubscribed.
            if (Subscriptions.TryGetValue(rtdTopic.Key, out RtdSubscription rtdSubscription)) rtdSubscription.Subscribe(rtdTopic);
            return base.ConnectData(topic, topicInfo, ref newValues);
        }

        protected override void DisconnectData(Topic topic)
        {
            base.DisconnectData(topic);
            RtdSubscriber rtdSubscriber = (RtdSubscriber)topic;
            // When this removes an entry's last topic, Unsubscribe also drops the entry from the
            // dictionary.
            if (Subscriptions.TryGetValue(rtdSubscriber.Key, out RtdSubscription rtdSubscription)) rtdSubscription.Unsubscribe(rtdSubscriber);
        }

        public static object TSysUDF(UDF.Study study)
        {
            return Subscriptions.TSysUDF(study);
        }

        public static object ApiUDF(UDF.Study study)
        {
            return Subscriptions.ApiUDF(study);
        }

        public static void OnNAPlaceholderChange(object OldPlaceholder)
        {
            // Each subscription passes the old placeholder to its topics, which swap in the new
            // one where the old one is shown.
            foreach (var pair in Subscriptions) pair.Value.OnNAPlaceholderChange(OldPlaceholder);
        }
    }
}
