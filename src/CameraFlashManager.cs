/*
 * Flashes random child objects. Awake collects every direct child, and after a short delay a
 * coroutine runs forever. Each time maxTime seconds have built up, it enables the MeshRenderer and
 * CameraFlash component of one random child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraFlashManager : MonoBehaviour
{

    public List<Transform> flash = new List<Transform>();
    float flashTime = 0;
    public float maxTime;

    void Awake()
    {
        foreach(Transform child in transform)
        {
            flash.Add(child);
        }
    }

    void Start()
    {
        StartCoroutine(ShowFlash(0.1f));
    }

    IEnumerator ShowFlash (float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        while(true)
        {
            // Frame times add up, so with maxTime 0.5 at 60 fps a flash fires about every 31
            // frames.
            flashTime = flashTime + Time.deltaTime;

            if (flashTime > maxTime)
            {
                // Integer Random.Range excludes its upper bound, so the index runs from 0 to
                // Count-1; at least one child is expected.
                int index = Random.Range(0, flash.Count);
                flash[index].GetComponent<MeshRenderer>().enabled = true;
                flash[index].GetComponent<CameraFlash>().enabled = true;
                flashTime = 0;
            }

            yield return null;
        }
    }
}
