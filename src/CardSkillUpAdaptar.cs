/*
 * A CardSceneAdapter subclass whose Start and Update do nothing.
 */
using UnityEngine;
using com.solvedex.harvest;

public class CardSkillUpAdaptar : CardSceneAdapter
{
    void Start()
    {

    }
    void Update()
    {

    }
}
