// Stand-in for the Unbiased Time plugin (UnbiasedTime): a clock the player cannot move by changing the device time.
// Here it is the machine's clock plus Offset, which a host or test may move forward to run out a timer without waiting.
using System;

public class UnbiasedTime
{
	static readonly UnbiasedTime instance = new UnbiasedTime();

	public static UnbiasedTime Instance
	{
		get { return instance; }
	}

	public TimeSpan Offset = TimeSpan.Zero;

	public DateTime Now()
	{
		return DateTime.Now + Offset;
	}
}
