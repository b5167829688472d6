using System;
using rtsdf_simplified_interface;

namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        public partial class ExitData : TradeData
        {
            /// <summary>
            /// While running, the existing exit keeps its native state and only takes the new When
            /// condition; when stopped, the new formula object replaces it.
            /// </summary>
            public override BaseData RegisterExitUDF (ExitData newUDF)
            {
                if (IsRunning)
                {
                    When = newUDF.When;
                    Order.OnWhen(When);
                    return this;
                }
                else
                    return newUDF;
            }

            /// <summary>
            /// Reached when a cell changes between Buy()/Sell() and Exit(), either way round (see
            /// EntryData.RegisterExitUDF): the formula already in the cell gives way to the other
            /// one unless it is running.
            /// </summary>
            public override BaseData RegisterEntryUDF (EntryData udf)
            {
                BaseData existing = FindUDF(Ref) == this ? (BaseData)this : udf;
                if (existing.IsRunning)
                    throw new ApplicationException("A running entry or exit cannot be replaced by another kind of formula. Please stop the trade system first.");
                return existing == this ? (BaseData)udf : this;
            }

            /// <summary>
            /// An exit with an entry is added to the entry's native entry, which must have started
            /// before it; a system exit is added to the system.
            /// </summary>
            public override bool RegisterRtsdfSystem (TradeSystemData System)
            {
                if (!base.RegisterRtsdfSystem(System))
                    return false;
                TradeExitT rtsdf_exit;
                if (EntryRef == null)
                    rtsdf_exit = System.RtsdfSystem.AddExit(Name);
                else
                {
                    var rtsdf_entry = Entry?.RtsdfEntry;
                    if (rtsdf_entry == null)
                        throw new ApplicationException("Entry formula at " + ToA1(EntryRef) + " of exit \"" + Name + "\" is not started.");
                    rtsdf_exit = rtsdf_entry.AddExit(Name);
                }
                Order.RegisterRtsdfExit(rtsdf_exit, When);
                Id = rtsdf_exit.TypeId;
                return true;
            }

            public override string ToString()
            {
                return String.Format("{0} = {1} {2}", Name, Order, (When == null ? "" : "when " + ToA1(When)));
            }
        }
    }
}
