/*
 * Holds a map index plus an untyped list that clear() empties.
 */
using System.Collections;
using UnityEngine;


public class LevelData
{
    public int mapIndex;
    public ArrayList sordierLists = new ArrayList();

    public void clear()
    {
        this.sordierLists.Clear();
    }
}
