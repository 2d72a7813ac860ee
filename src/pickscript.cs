/*
 * Reacts to trigger contacts by tag. A sand contact shows sandpick, and a load contact swaps
 * sandpick for sandload, sets static flags on Contoller, clears two on PlayerCar_Script and hides
 * the object found by name in Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class pickscript : MonoBehaviour
{
    public GameObject sandpick;

    public GameObject sandload;

    public GameObject Controller;

    public virtual void  Start()
    {
        Controller = GameObject.Find("contoller");
    }

    /// <summary>
    /// Because it returns IEnumerator, Unity runs this as a coroutine, so the five-second wait
    /// delays only the rest of this call.
    /// </summary>
    public virtual IEnumerator  OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "sand")
        {
            sandpick.SetActive(true);
            print("sand");

            yield return new WaitForSeconds(5);
        }

        if (other.collider.tag == "load")
        {
            Contoller.islaod = true;
            Contoller.islevel = true;
            sandpick.SetActive(false);
            sandload.SetActive(true);
            PlayerCar_Script.isCollider = false;
            PlayerCar_Script.ISControlls = false;
            Controller.SetActive(false);

            print("load");
        }
    }
}
