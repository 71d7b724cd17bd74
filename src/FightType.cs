/*
 * Declares an empty FightType class, with no members or behaviour.
 */
using UnityEngine;

public class FightType {
}
