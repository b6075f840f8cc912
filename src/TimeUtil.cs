/// <summary>
/// Converts DateTime ticks, 100 nanoseconds each, to milliseconds by dividing by 10000.
/// </summary>
public class TimeUtil
{
	//DateTime.Ticks 以100纳秒为单位
	public static long TickToMilliSec(long tick)
	{
		return tick / 10000;
	}
}
