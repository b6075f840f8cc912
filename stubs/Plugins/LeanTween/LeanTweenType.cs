// Stand-in for LeanTween: LeanTweenType, the loop kinds an LTDescr runs (once, clamp, pingPong) and the ease it keeps (tweens run linearly).
public enum LeanTweenType
{
	notUsed, once, clamp, pingPong
}
