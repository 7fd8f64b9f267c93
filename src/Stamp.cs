/*
 * Plays a stamp-in effect. Begin jumps the scale to 1.5 and activates the object, and Update then
 * eases the scale toward 1 by the Speed fraction each frame. When x is within 0.1 of 1, the effect
 * stops; if isBack is set, it reports its parent's name to BeingMode.ListenerBack and hides
 * itself.
 */
using UnityEngine;

//印章函数,改变自身局部变换属性
public class Stamp : MonoBehaviour {

    public bool isBack;
    private bool isStart;

    private Vector3 airV3;

    public float Speed;
    void Start()
    {
        airV3 = new Vector3();
    }

    void Update()
    {
        if (isStart)
        {
            airV3.Set(1, 1, 1);
            transform.localScale = Vector3.Lerp(transform.localScale, airV3, Speed);
            if (transform.localScale.x - airV3.x < 0.1)
            {
                isStart = false;
                if (isBack)
                {
                    BeingMode.GetBM().ListenerBack(transform.parent.name);
                    gameObject.active = false;
                }
            }
        }
    }

    public void Begin()
    {
        // Calls made while the effect is already playing are ignored.
        if (!isStart)
        {
            airV3.Set(1.5f, 1.5f, 1);
            transform.localScale = airV3;
            gameObject.active = true;
            isStart = true;
        }
    }
}
