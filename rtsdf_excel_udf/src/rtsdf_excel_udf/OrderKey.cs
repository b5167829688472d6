using System;

namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        /// <summary>
        /// Identifies one order of a trade in the orders logs: its 1-based index in the trade and
        /// the time of its last change, which sorts the logs newest first.
        /// </summary>
        public abstract class OrderKey : ICloneable
        {
            public int Id {get; set;}
            public DateTime Timestamp {get; set;}

            public abstract object Clone ();
        }
    }
}
