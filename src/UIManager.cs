/*
 * Holds the state that LogicManager shares through the static instance: two lists of spawned
 * objects, plus left and right flags that stop spawning and trigger destruction.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public int steps;
    public static UIManager instance;
    public List<GameObject> objList = new List<GameObject>();
    public List<GameObject> objList2 = new List<GameObject>();
    public bool desObj1;
    public bool leftInstan;
    public bool rightInstan;
    private void Awake()
    {
        instance = this;
        steps = 1;
    }
    public void OnSwitchButton()
    {
    }
}
