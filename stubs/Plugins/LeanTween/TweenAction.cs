// Stand-in for LeanTween: TweenAction, the kind of tween an LTDescr describes, as its creator sets it; the kind decides what
// the value is applied to. Each single-axis kind follows its whole-vector kind, in x, y, z order (LTDescr.singleAxis relies on it).
public enum TweenAction
{
	CALLBACK, VALUE, DELAYED_SOUND,
	MOVE, MOVE_X, MOVE_Y, MOVE_Z, MOVE_LOCAL, MOVE_LOCAL_X, MOVE_LOCAL_Y, MOVE_LOCAL_Z,
	MOVE_CURVED, MOVE_CURVED_LOCAL, MOVE_SPLINE, MOVE_SPLINE_LOCAL,
	CANVAS_MOVE, CANVAS_MOVE_X, CANVAS_MOVE_Y, CANVAS_MOVE_Z, CANVAS_PLAYSPRITE,
	SCALE, SCALE_X, SCALE_Y, SCALE_Z,
	ROTATE, ROTATE_X, ROTATE_Y, ROTATE_Z, ROTATE_LOCAL, ROTATE_AROUND, ROTATE_AROUND_LOCAL,
	ALPHA, ALPHA_VERTEX, TEXT_ALPHA, COLOR, TEXT_COLOR,
	GUI_MOVE, GUI_MOVE_MARGIN, GUI_SCALE, GUI_ROTATE, GUI_ALPHA
}
