/*
 * Enumerations for trading: order duration, hedge type, open/close instruction, size, status and
 * type; bar durations; trade matching; side; system status; and trailing pegs. Aliases share a
 * number, so they compare equal.
 */
namespace rtsdf_simplified_interface
{
	public enum OrderDuration
	{
		Unknown = 0,
		/// <summary>
		/// Day and Default are one value, 1, so casting or parsing either gives the same member.
		/// </summary>
		Day = 1, Default = 1,
		GTC = 2, GoodTillCanceled = 2,
		GTD = 3, GoodTillDate = 3,
		FOK = 4, FillOrKill = 4,
		FAK = 5, FillAndKill = 5
	}

	public enum OrderHedgeType
	{
		Unknown = 0,
		Arbitrage = 1,
		Hedge = 2,
		Speculation = 3
	}

	public enum OrderOpenCloseInstruction
	{
		Unknown = 0,
		Open = 1,
		Close = 2,
		ClosePreviousDay = 3,
		Default = Unknown
	}

	public enum OrderSizeType
	{
		Default = 0,
		Working = 1,
		Total = 2,
	}

	public enum OrderStatus
	{
		/// <summary>
		/// Referencing New before its declaration is legal C#, so Default equals 0.
		/// </summary>
		Default = New,
		New = 0,
		Working = 1,
		PendingPlace = 2,
		PendingPlaceAtSessionStart = 3,
		PendingReplace = 4,
		PendingCancel = 5,
		Failed = 6,
		Canceled = 7,
		Filled = 8
	}

	public enum OrderType
	{
		Unknown = 0,
		Market = 1, Default = 1,
		Limit = 2,
		Stop = 3,
		StopLimit = 4
	}

	public enum TimeBarDuration
	{
		/// <summary>
		/// Longer periods get more negative values, ending at Daily, 0.
		/// </summary>
		Annual = -5,
		SemiAnnual = -4,
		Quarterly = -3,
		Monthly = -2,
		Weekly = -1,
		Daily = 0, Default = 0
	}

	public enum TradeMatchingType
	{
		FIFO = 0, // first-in first-out
		LIFO = 1, // last-in first-out
		Default = FIFO
	}

	public enum TradeSide
	{
		Unknown  = 0,
		Total = Unknown,
		/// <summary>
		/// Long is 1 and Short is -1, while Total aliases Unknown at 0.
		/// </summary>
		Long  = 1,
		Short = -1
	}

	public enum TradingSystemStatus
	{
		Stopped  = 0,
		Started  = 1,
		Paused   = 2,
		Starting = 3,
		Stopping = 4
	}

	public enum TrailPeg
	{
		LastTrade = 1,
		BestBid = 2,
		BestAsk = 3
	}
}
