/*
 * Subclasses BaseInitializer without adding any members, so all of its behavior comes from the
 * base class.
 */
using UnityEngine;


public class RhythmInitializer : BaseInitializer
{
}
