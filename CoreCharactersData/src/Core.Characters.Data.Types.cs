using System;
using System.Collections.Generic;

namespace Core.Characters.Data
{
    /// <summary>
    /// Bone id → breed id → which bone file holds each animation.
    /// </summary>
    [Serializable]
    public class BoneMappingIndex : Dictionary<UInt32, Dictionary<Int16, BoneFileByAnimMapping>>
    {
    }

    /// <summary>
    /// Animation name → bone file name.
    /// </summary>
    [Serializable]
    public class BoneFileByAnimMapping : Dictionary<String, String>
    {
    }

    /// <summary>
    /// Bone id → animation name → the label events of that animation.
    /// </summary>
    [Serializable]
    public class BonesAnimLabelEvents : Dictionary<UInt32, Dictionary<String, LabelEvents>>
    {
    }

    /// <summary>
    /// Bool, int and float parameters by shared key (BoolOffset, IntOffset or FloatOffset plus the
    /// enum value).
    /// </summary>
    [Serializable]
    public class LabelEventsParams : Dictionary<Int32, LabelEventParamValue>
    {
    }

    /// <summary>
    /// String parameters by LabelEventParamType.String value.
    /// </summary>
    [Serializable]
    public class LabelEventsStringParams : Dictionary<Int32, String>
    {
    }

    public static partial class LabelEventParamType
    {
        /// <summary>
        /// Enum values are relative indices added to BoolOffset to form the shared key.
        /// </summary>
        public enum Bool
        {
        }

        /// <summary>
        /// Enum values are the keys of the string parameters.
        /// </summary>
        public enum String
        {
        }
    }
}
