/*
 * Declares an empty StatThing subclass with no members of its own.
 */
using UnityEngine;

public class GameResult : StatThing
{

}
