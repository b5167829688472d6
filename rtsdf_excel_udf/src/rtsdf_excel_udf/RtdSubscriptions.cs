/*
 * Links a study computed through the simplified interface to the RTD topics that display it. Each
 * RtdSubscription owns one RtdSubscribers map of topics by id. Create hands that same map to an
 * RtsdfSubscription, so topics attached later through Subscribe receive every value it pushes.
 * RtdSubscriptions is the key-to-subscription dictionary that the formula functions update before
 * calling RTD.
 */
using rtsdf_simplified_interface;

namespace rtsdf_excel_udf
{
    public class RtdSubscription
    {
        public ExcelDna.Integration.ExcelReference Ref { get { return Study.Ref; } }
        public UDF.TradeSystemData SystemUDF { get { return Study.SystemUDF; } }
        public UDF.Study Study { get; }

        private RtdSubscribers Subscribers { get; }

        public RtdSubscription(UDF.Study Study)
        {
            this.Study = Study;
            this.Subscribers = new RtdSubscribers();
        }

        public StudySubscriptionT Create()
        {
            return new RtsdfSubscription(Study, Subscribers);
        }

        public void Subscribe(RtdSubscriber subscriber)
        {
            // TryAdd returns false for a topic id already present, so the system subscription is
            // made once per topic; it is skipped when SystemUDF is null.
            if (Subscribers.TryAdd(subscriber.TopicId, subscriber)) Study.SystemUDF?.Subscribe(Study, subscriber);
        }

        public void Unsubscribe(RtdSubscriber subscriber)
        {
            Subscribers.TryRemove(subscriber.TopicId, out _);
            // Once no topics remain the entry is dropped, and a later formula call with the same
            // key builds a new one.
            if (Subscribers.Count == 0) RtdServer.Subscriptions.Remove(subscriber.Key);
        }

        public void OnNAPlaceholderChange(object OldPlaceholder)
        {
            foreach (var pair in Subscribers) pair.Value.OnNAPlaceholderChange(OldPlaceholder);
        }
    }

    public class RtdSubscriptions : System.Collections.Generic.Dictionary<string, RtdSubscription>
    {
        public object TSysUDF(UDF.Study study)
        {
            // Studies with equal ToString text share one entry and one topic key; a repeat call
            // updates the stored study rather than adding a duplicate.
            var hashKey = study.ToString();
            RtdSubscription rtdSubscription = null;
            if (TryGetValue(hashKey, out rtdSubscription))
            {
                rtdSubscription.Study.Update(study);
            }
            else
            {
                rtdSubscription = new RtdSubscription(study);
                Add(hashKey, rtdSubscription);
            }
            return ExcelDna.Integration.XlCall.RTD("rtsdf_excel_udf.RtdServer", null, hashKey);
        }

        public object ApiUDF(UDF.Study study)
        {
            UDF.CheckAPI();

            var hashKey = study.ToString();
            RtdSubscription rtdSubscription = null;
            if (TryGetValue(hashKey, out rtdSubscription))
            {
                rtdSubscription.Study.Update(study);
            }
            else
            {
                rtdSubscription = new RtdSubscription(study);
                Add(hashKey, rtdSubscription);
                // This first RTD call lets Excel create and connect the topic, which adds it to
                // the subscriber map before the RtsdfSubscription constructor pushes its first
                // value through that map.
                ExcelDna.Integration.XlCall.RTD("rtsdf_excel_udf.RtdServer", null, hashKey);
                study.RtsdfSubscription = rtdSubscription.Create();
            }
            return ExcelDna.Integration.XlCall.RTD("rtsdf_excel_udf.RtdServer", null, hashKey);
        }
    }

    public class RtdSubscriber : ExcelDna.Integration.Rtd.ExcelRtdServer.Topic
    {

        public string Key { get; }

        public RtdSubscriber(ExcelDna.Integration.Rtd.ExcelRtdServer Server, int Id, string Key) : base(Server, Id)
        {
            this.Key = Key;
        }

        public RtdSubscriber(ExcelDna.Integration.Rtd.ExcelRtdServer Server, int Id, string Key, object Value) : base(Server, Id, Value)
        {
            this.Key = Key;
        }

        public void OnNAPlaceholderChange(object OldPlaceholder)
        {
            // When the old placeholder was #N/A, any error, missing or ErrorWrapper value is
            // replaced. A string equal to the old placeholder is also replaced, e.g. "n/a" when
            // "n/a" was the placeholder. Other values stay as they are.
            if (((Value is ExcelDna.Integration.ExcelError || Value is ExcelDna.Integration.ExcelMissing || Value is System.Runtime.InteropServices.ErrorWrapper) &&
                (OldPlaceholder.Equals(ExcelDna.Integration.ExcelError.ExcelErrorNA))) ||
                (Value is string && Value.Equals(OldPlaceholder)) )
                UpdateValue(UDF.AddinSettings.NAPlaceholder);
        }
    }

    /// <summary>
    /// Topics keyed by RTD topic id; one instance is shared by an RtdSubscription and its
    /// RtsdfSubscription.
    /// </summary>
    public class RtdSubscribers : System.Collections.Concurrent.ConcurrentDictionary<int, RtdSubscriber>
    {
    }

    public class RtsdfSubscription : StudySubscriptionT
    {
        private readonly UDF.Study UdfStudy;

        private RtdSubscribers Topics { get; }

        public RtsdfSubscription(UDF.Study UdfStudy, RtdSubscribers Topics) : base(UdfStudy.Create())
        {
            this.UdfStudy = UdfStudy;
            this.Topics = Topics;
            // The value pushed at construction reaches only topics already in the shared map.
            this.OnNewValue();
        }

        public override void OnNewValue()
        {
            object value;
            try
            {
                value = UdfStudy.Convert(this.SStudy, 0);
            }
            catch (System.Exception e)
            {
                // A failed conversion sends the exception object itself to every topic as its
                // value.
                value = e;
            }

            foreach (RtdSubscriber topic in Topics.Values)
                topic.UpdateValue(value);
        }

        public override void OnChangeValue(int lag)
        {
            // NoSupport ignores all changes, and AllowLastLag passes only lag 0, so a change at
            // lag 2 returns here.
            if (UdfStudy.ChangeValueSupport == UDF.ChangeValueSupportType.NoSupport ||
                (UdfStudy.ChangeValueSupport == UDF.ChangeValueSupportType.AllowLastLag && lag != 0)) return;

            object value;
            try
            {
                value = UdfStudy.Convert(this.SStudy, lag);
            }
            catch (System.Exception e)
            {
                value = e;
            }

            foreach (RtdSubscriber topic in Topics.Values)
                topic.UpdateValue(value);
        }

        public void UpdateNotify()
        {
            foreach (RtdSubscriber topic in Topics.Values)
                topic.UpdateNotify();
        }

        public void Subscribe(RtdSubscriber subscriber)
        {
            // A duplicate topic id is ignored by TryAdd.
            Topics.TryAdd(subscriber.TopicId, subscriber);
        }
    }
}
