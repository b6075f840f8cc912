/*
 * Polls the AudioSource on the same GameObject each frame and raises the start callback on the
 * first frame it is seen playing, then the end callback on the first frame it has stopped after
 * that. Both callbacks receive this GameObject, and each fires at most once per enable because
 * OnEnable clears both flags.
 */
using UnityEngine;

public class AudioSourceEvent : MonoBehaviour
{
    private System.Action<Object> startEvent;
    private System.Action<Object> endEvent;
    public void AddStartEvent(System.Action<Object> func)
    {
        this.startEvent += func;
    }

    /// <summary>
    /// Replaces every handler added so far, and passing null removes them all.
    /// </summary>
    public void SetStartEvent(System.Action<Object> func)
    {
        this.startEvent = func;
    }

    public void AddEndEvent(System.Action<Object> func)
    {
        this.endEvent += func;
    }

    public void SetEndEvent(System.Action<Object> func)
    {
        this.endEvent = func;
    }
    AudioSource audioSource;

    //特效播放状态
    bool isStart;

    bool isEnd;
    // Use this for initialization
    void Awake()
    {
        audioSource = this.GetComponent<AudioSource>();

    }
    void Start()
    {

    }

    void OnEnable()
    {
        this.isStart = false;
        this.isEnd = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (!isStart && audioSource.isPlaying)
        {
            if (this.startEvent != null)
            {
                this.startEvent(this.gameObject);
            }
            isStart = true;
        }
        // End is only reported after a start was seen, so a clip that never played raises neither
        // callback.
        if (!isEnd && !audioSource.isPlaying && isStart)
        {
            if (this.endEvent != null)
            {
                this.endEvent(this.gameObject);
            }

            isEnd = true;

        }
    }
}
