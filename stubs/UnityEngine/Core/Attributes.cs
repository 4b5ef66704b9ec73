// Stand-in for the Unity engine's SerializeField attribute (UnityEngine): marks a private field the
// engine saves; the scene builder in example/ reads it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed partial class SerializeField : Attribute
    {
    }
}
