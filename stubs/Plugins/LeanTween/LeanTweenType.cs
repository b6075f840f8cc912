// Stand-in for LeanTween: LeanTweenType, the ease and loop kinds an LTDescr keeps.
public enum LeanTweenType
{
	notUsed, once, clamp, pingPong
}
