/*
 * Declares an empty base class with no members, from which GameResult derives.
 */
using UnityEngine;

public class StatThing
{

}
