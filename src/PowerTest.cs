/*
 * Drives a power meter made of sprites. While the left mouse button is held, a coroutine steps an
 * index through spritelist once every delaytime seconds and shows only the sprite at that index.
 * The index climbs to the last sprite and then falls back to the first, because updownmode is
 * flipped at each end of the list and alone decides the direction. Update turns the index into
 * realpower modulo MAXPOWER.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PowerTest : MonoBehaviour
{
    int value;

    public enum LEVELSTATE
    {
        UP,
        DOWN
    };
    public List<Transform> spritelist;
    private int current_index;
    public float timeinterval;


    public LEVELSTATE updownmode;

    public float MAXPOWER;
    public float realpower;

    public float delaytime;

    // Use this for initialization
    void Start()
    {
        current_index = 0;
        updownmode = LEVELSTATE.UP;
        StartCoroutine(WaitAndUpdateProcess());
    }

    /// <summary>
    /// Advances the index unless it already sits at the last sprite, switching to DOWN once the
    /// last is reached. A list of 4 goes 0, 1, 2, 3 and then turns.
    /// </summary>
    public void IncrementSpriteIndex()
    {
        if (current_index < spritelist.Count - 1)
        {
            current_index++;
            if (current_index >= spritelist.Count - 1)
            {
                updownmode = LEVELSTATE.DOWN;
            }
        }

        if (spritelist[current_index] != null)
            ActiveDeactive(spritelist[current_index]);
    }

    /// <summary>
    /// Mirrors IncrementSpriteIndex: steps down and switches back to UP on reaching index 0.
    /// </summary>
    public void DecrementSpriteIndex()
    {
        if (current_index > 0)
        {
            current_index--;
            if (current_index == 0)
            {
                updownmode = LEVELSTATE.UP;
            }
        }
        if (spritelist[current_index] != null)
            ActiveDeactive(spritelist[current_index]);
    }

    // Update is called once per frame
    void Update()
    {
        if (current_index != 0)
        {
            // Index 0 leaves realpower at its previous value. With MAXPOWER 10, an index of 3
            // gives 3.
            realpower = current_index % MAXPOWER;
        }
    }

    IEnumerator WaitAndUpdateProcess()
    {
        while (true)
        {
            // The button is sampled once per step, so holding it moves the meter at most one
            // sprite per delaytime.
            if (Input.GetMouseButton(0))
            {
                SwitchLevelUpAndDown(updownmode);
            }
            yield return new WaitForSeconds(delaytime);
        }
    }

    void ActiveDeactive(Transform sprite)
    {
        foreach (Transform sp in spritelist)
        {
            // Activates only the entry whose hash code matches the given sprite and deactivates
            // every other entry.
            if (sp.GetHashCode() == sprite.GetHashCode())
                sp.gameObject.SetActive(true);
            else
                sp.gameObject.SetActive(false);
        }
    }

    void SwitchLevelUpAndDown(LEVELSTATE mode)
    {
        switch (mode)
        {
            case LEVELSTATE.UP:
                {
                    IncrementSpriteIndex();
                }
            break;
            case LEVELSTATE.DOWN:
                {
                    DecrementSpriteIndex();
                }
            break;

        }
    }
}
