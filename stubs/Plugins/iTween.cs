// Stand-in for iTween: only the nested enums the game's Lua bindings expose (LoopType, NamedValueColor).
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType
	{
		none, loop, pingPong
	}

	public enum NamedValueColor
	{
		_Color, _SpecColor, _Emission, _ReflectColor
	}
}
