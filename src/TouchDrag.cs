using UnityEngine;

[System.Serializable]
public class TouchDrag : MonoBehaviour
{
    public GameObject obj;

    float radius;
    Transform oT;
    bool selected;
    SphereCollider controller;//reference to script's collider
    bool isKinematic;
    bool touchEnabled;

    public virtual void Start()
    {
        // A missing "play" key reads as 0, so touchEnabled is true.
        if (PlayerPrefs.GetInt("play", 0) == 0)
        {
            touchEnabled = true;
        }
        else
        {
            touchEnabled = false;
        }
    }

    public virtual void Awake()
    {
        if (obj)
        {
            oT = obj.transform;
        }
        else
        {
            // Disabling only stops Unity's per-frame calls on this component; Start still never
            // runs while disabled, so touchEnabled keeps its default false until the component is enabled.
            TouchDrag d = (TouchDrag)GetComponent(typeof(TouchDrag));
            d.enabled = false;
        }
    }

    public virtual void FixedUpdate()
    {
        // A finger moves the basket sideways to the finger's x; height and depth stay.
        if (touchEnabled && Input.touchCount > 0)
        {
            Vector3 p = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            oT.position = new Vector3(p.x, oT.position.y, oT.position.z);
        }
    }


    public virtual void Main()
    {

    }
}
