// Stand-in for LeanTween: TweenAction, the kind of tween an LTDescr describes (no kind is named by the game).
public enum TweenAction
{
}
