// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the asset base class
// and the two serialization attributes that the character data uses, with no engine behind them.
using System;

namespace UnityEngine
{
    public class ScriptableObject
    {
    }

    public class PreferBinarySerializationAttribute : Attribute
    {
    }

    public class SerializeFieldAttribute : Attribute
    {
    }
}
