/*
 * Each frame, after the other updates, copies the target's world rotation onto this object; until
 * SetTarget gives a target, nothing happens.
 */
using UnityEngine;

public class FaceTargetOb : MonoBehaviour
{
    private Transform trans;
    protected GameObject target;
    protected virtual void Awake()
    {

    }
    // Use this for initialization
    protected virtual void Start()
    {
        this.trans = this.transform;
    }

    public void SetTarget(GameObject tgt)
    {
        this.target = tgt;
    }

    protected virtual void LateUpdate()
    {
        if (null == this.target) { return; }
        this.trans.rotation = this.target.transform.rotation;
    }
}
