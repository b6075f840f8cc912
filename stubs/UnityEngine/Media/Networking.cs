// Stand-in for the Unity engine: the UnityEngine.Networking namespace (two files import it; none calls into it).
namespace UnityEngine.Networking
{
	public class UnityWebRequest
	{
	}
}
