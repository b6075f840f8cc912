// Stand-in for the Umeng push SDK's Android bridge: records what the game asks for; nothing is sent.
using System.Collections.Generic;

public class UMPushAndroid
{
	public class Notice
	{
		public string title;
		public string content;
		public string time;
		public bool isrepeat;
	}

	public static bool enabled;
	public static List<Notice> notices = new List<Notice>();

	public static void enable()
	{
		enabled = true;
	}

	public static void LocalPush(string title, string content, string time, bool isrepeat)
	{
		Notice notice = new Notice();
		notice.title = title;
		notice.content = content;
		notice.time = time;
		notice.isrepeat = isrepeat;
		notices.Add(notice);
	}

	public static void ClearPush()
	{
		notices.Clear();
	}
}
