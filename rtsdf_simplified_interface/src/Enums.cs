/*
 * Integer-backed option sets shared across the interface. Each Default member is an alias for
 * another member's value, so LogRecordType.Default and Debug are both 1 and compare equal.
 */
namespace rtsdf_simplified_interface
{
    public enum ApiType {
        QUAREVIA_API = 0,
        WEB_API = 1
    }

    public enum LogRecordType {
        Any = 0,
        Debug = 1,
        Info = 2,
        Warn = 3,
        Error = 4,
        Critical = 5,
        NoType = 6,
        Default = Debug
    }

    public enum CVBarVolumeType {
        TickOnly = 0,
        ExchangeOrTick = 1,
        Default = ExchangeOrTick
    }

    public enum ContinuationType {
        Standard = 0,
        Active = 1,
        Adjusted = 2,
        NoContinuation = 3,
        Default = Active
    }

    /// <summary>
    /// The values are distinct powers of two, so several can be OR-ed without overlap; for example,
    /// Iceberg | Trailing gives 33.
    /// </summary>
    public enum ExecutionInstruction {
        None = 0,
        Iceberg = 1,
        AllOrNothing = 2,
        Funari = 4,
        MarketIfTouch = 8,
        QuantityTriggeredStop = 16,
        Trailing = 32
    }

    public enum ExecutionInstructionEx {
        CancelIfPriceIsInvalid = 1,
        ShortSale = 2,
    }

    public enum MAType {
        Centered = 0,
        Exponential = 1,
        Simple = 2,
        Smooth = 3,
        Weighted = 4,
        Default = Simple
    }
};
