// Stand-in for Unity's Standard Assets image effects: PostEffectsBase, the base component of a camera effect (no rendering here).
using UnityEngine;

public class PostEffectsBase : MonoBehaviour
{
}
