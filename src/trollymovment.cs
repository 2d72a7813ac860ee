/*
 * While the shared static ismove flag is set, turns trollyobject about its local up axis at 25
 * degrees a second. It stops for good once a trigger tagged trollycollider is entered, since only
 * Start sets ISup back.
 */
using UnityEngine;

[System.Serializable]
public class trollymovment : MonoBehaviour
{
    public GameObject trollyobject;

    bool ISup = true;

    [System.NonSerialized]
    public static bool ismove = false;

    public virtual void Start()
    {
        ISup = true;
        ismove = false;
    }

    public virtual void Update()
    {
        if (ismove && ISup)
            trollyobject.transform.Rotate(-new Vector3(0, -0.5f, 0),
                    25f * Time.deltaTime);
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "trollycollider")
            ISup = false;
    }
}
