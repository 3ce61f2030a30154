/*
 * Resolves which bone file a character animation uses and stores the typed parameters of animation
 * label events. BoneIndexData looks up one three-level index (bone id, then breed id, then
 * animation name), and builds transition animation names from a start and end animation, with a
 * second direction as fallback. LabelEventInfo describes one event at a frame. Its bool, int and
 * float parameters share one map, with each type's enum value shifted into its own numeric range,
 * while string parameters sit in a second map keyed by the raw enum value. LabelEvents holds a
 * list of such events.
 */
using System;
using System.Collections.Generic;

using Il2CppDummyDll;
using Newtonsoft.Json;
using UnityEngine;

namespace Core.Characters.Data
{
    /// <summary>
    /// Unity asset wrapping the bone index. Every public lookup reads animationsBoneIndex, so that
    /// field must be filled before any query.
    /// </summary>
    [Token(Token = "0x2000007")]
    [PreferBinarySerialization]
    public class BoneIndexData : ScriptableObject
    {
        /// <summary>
        /// Checks only the first level of the index, so it returns true for a bone id even when
        /// that bone has no entry for the breed or animation being asked about.
        /// </summary>
        [Token(Token = "0x6000006")]
        [Address(RVA = "0x899C40", Offset = "0x898E40", VA = "0x180899C40")]
        public Boolean HasBone(UInt32 boneId)
        {
            return animationsBoneIndex.ContainsKey(boneId);
        }

        /// <summary>
        /// Keyed by bone id. Each entry maps a breed id to a map from animation name to bone file,
        /// as read by TryGetMappedBoneName.
        /// </summary>
        [Token(Token = "0x4000006")]
        [FieldOffset(Offset = "0x18")]
        public BoneMappingIndex animationsBoneIndex;

        /// <summary>
        /// Plain single-name lookup with no name building and no fallback, unlike TryGetTransition.
        /// </summary>
        [Token(Token = "0x6000007")]
        [Address(RVA = "0x899CA0", Offset = "0x898EA0", VA = "0x180899CA0")]
        public Boolean TryGetMappedBoneNameForAnimation(UInt32 boneId, Int16 breedId, String animationName, out String mappedBoneName)
        {
            return TryGetMappedBoneName(animationsBoneIndex, boneId, breedId, animationName, out mappedBoneName);
        }

        /// <summary>
        /// direction and flippedDirection default to 0, so callers that omit them get the same
        /// lookup as passing 0 explicitly. result is a pair of strings that is only meaningful when
        /// the method returns true.
        /// The transition is the animation "{startAnim}_to_{endAnim}_{direction}"; without one, the
        /// one for flippedDirection serves. result is (its animation name, its bone file).
        /// </summary>
        [Token(Token = "0x6000008")]
        [Address(RVA = "0x899E70", Offset = "0x899070", VA = "0x180899E70")]
        public Boolean TryGetTransition(UInt32 boneId, Int16 breedId, String startAnim, String endAnim, out (String, String) result, Int32 direction = 0, Int32 flippedDirection = 0)
        {
            // Example: startAnim "idle", endAnim "run", direction 2 gives "idle_to_run_2".
            String animationName = $"{startAnim}_to_{endAnim}_{direction}";
            String boneFile;
            // First try uses the exact direction. boneFile is only usable when found is true.
            Boolean found = TryGetMappedBoneName(animationsBoneIndex, boneId, breedId, animationName, out boneFile);
            if (!found)
            {
                // With the example above and flippedDirection 6, the retry key is "idle_to_run_6".
                // When both directions are equal, as with both left at 0, the same key is looked
                // up twice and fails the same way.
                animationName = $"{startAnim}_to_{endAnim}_{flippedDirection}";
                found = TryGetMappedBoneName(animationsBoneIndex, boneId, breedId, animationName, out boneFile);
            }
            // animationName is whichever of the two names matched, so callers can tell from result
            // whether the fallback direction was used. On a miss, result is the default pair of
            // nulls.
            result = found ? (animationName, boneFile) : default;
            return found;
        }

        /// <summary>
        /// Walks bone id, then breed id, then animation name. The &amp;&amp; chain stops at the
        /// first missing level, so later lookups never run on a value that was not found.
        /// </summary>
        [Token(Token = "0x6000009")]
        [Address(RVA = "0x899CE0", Offset = "0x898EE0", VA = "0x180899CE0")]
        private Boolean TryGetMappedBoneName(BoneMappingIndex mappingIndex, UInt32 boneId, Int16 breedId, String animationName, out String mappedBoneName)
        {
            // Sets the out value first because an early miss leaves the last TryGetValue
            // unreached, and C# requires mappedBoneName to be assigned on every path.
            mappedBoneName = default;
            Dictionary<Int16, BoneFileByAnimMapping> fileByBreed;
            BoneFileByAnimMapping fileByAnimMapping;
            return mappingIndex.TryGetValue(boneId, out fileByBreed)
                && fileByBreed.TryGetValue(breedId, out fileByAnimMapping)
                && fileByAnimMapping.TryGetValue(animationName, out mappedBoneName);
        }

        /// <summary>
        /// Stops one level earlier than TryGetMappedBoneName and hands back the whole
        /// animation-name-to-bone-file map for that bone and breed. It returns false if either the
        /// bone or the breed is absent.
        /// </summary>
        [Token(Token = "0x600000A")]
        [Address(RVA = "0x899800", Offset = "0x898A00", VA = "0x180899800")]
        public Boolean GetAllAnimationBoneFilesByBreed(UInt32 boneId, Int16 breedId, out BoneFileByAnimMapping fileByAnimMapping)
        {
            fileByAnimMapping = default;
            Dictionary<Int16, BoneFileByAnimMapping> fileByBreed;
            return animationsBoneIndex.TryGetValue(boneId, out fileByBreed)
                && fileByBreed.TryGetValue(breedId, out fileByAnimMapping);
        }
    }

    /// <summary>
    /// Asset holding only bonesAnimLabelEvents. No lookup logic lives on this type.
    /// </summary>
    [Token(Token = "0x200000B")]
    [PreferBinarySerialization]
    public class BonesLabelEventsIndexData : ScriptableObject
    {
        [Token(Token = "0x4000008")]
        [FieldOffset(Offset = "0x18")]
        public BonesAnimLabelEvents bonesAnimLabelEvents;
    }

    /// <summary>
    /// One label event: its type, the frame it fires on, and its typed parameters. Each parameter
    /// type has the same TryGet, Get, indexer, Set, Unset and Contains pattern.
    /// </summary>
    [Token(Token = "0x200000E")]
    [Serializable]
    public class LabelEventInfo
    {
        /// <summary>
        /// m_info and m_stringInfo are private but carry JsonProperty names, so they appear in the
        /// JSON as "info" and "stringInfo" next to the public labelEventType and frame.
        /// </summary>
        [Token(Token = "0x6000013")]
        [Address(RVA = "0x89A2E0", Offset = "0x8994E0", VA = "0x18089A2E0")]
        public String Dump() { return JsonConvert.SerializeObject(this); }

        [Token(Token = "0x6000014")]
        [Address(RVA = "0x89AEF0", Offset = "0x89A0F0", VA = "0x18089AEF0")]
        public Boolean TryGet(LabelEventParamType.Bool key, out Boolean value)
        {
            LabelEventParamValue paramValue;
            // On a miss, paramValue stays default, so value comes out false. The return value is
            // the only way to tell a missing key from a stored false.
            Boolean found = m_info.TryGetValue(BoolOffset + (Int32)key, out paramValue);
            value = paramValue.boolValue;
            return found;
        }

        [Token(Token = "0x6000015")]
        [Address(RVA = "0x89A940", Offset = "0x899B40", VA = "0x18089A940")]
        public Boolean Get(LabelEventParamType.Bool key)
        {
            // Ignores the found flag, so a missing key reads as false. Use Contains or TryGet when
            // absence matters.
            Boolean value;
            TryGet(key, out value);
            return value;
        }

        [Token(Token = "0x17000001")]
        public Boolean this[LabelEventParamType.Bool key]
        {
            [Token(Token = "0x6000016")]
            [Address(RVA = "0x89A940", Offset = "0x899B40", VA = "0x18089A940")]
            get
            {
                return Get(key);
            }
            [Token(Token = "0x6000017")]
            [Address(RVA = "0x89B290", Offset = "0x89A490", VA = "0x18089B290")]
            set { Set(key, value); }
        }

        [Token(Token = "0x6000018")]
        [Address(RVA = "0x89AC80", Offset = "0x899E80", VA = "0x18089AC80")]
        public void Set(LabelEventParamType.Bool key, Boolean value)
        {
            // Stores under the same shifted key that TryGet, Unset and Contains compute, so all of
            // them must use BoolOffset for this enum.
            m_info[BoolOffset + (Int32)key] = new LabelEventParamValue { boolValue = value };
        }

        [Token(Token = "0x6000019")]
        [Address(RVA = "0x89B140", Offset = "0x89A340", VA = "0x18089B140")]
        public void Unset(LabelEventParamType.Bool key)
        {
            m_info.Remove(BoolOffset + (Int32)key);
        }

        [Token(Token = "0x600001A")]
        [Address(RVA = "0x89A160", Offset = "0x899360", VA = "0x18089A160")]
        public Boolean Contains(LabelEventParamType.Bool key)
        {
            return m_info.ContainsKey(BoolOffset + (Int32)key);
        }

        [Token(Token = "0x600001B")]
        [Address(RVA = "0x89AE50", Offset = "0x89A050", VA = "0x18089AE50")]
        public Boolean TryGet(LabelEventParamType.Int key, out Int32 value)
        {
            LabelEventParamValue paramValue;
            // Example: ShakeRotation (1) becomes key 715827882 + 1 = 715827883. On a miss, value
            // is 0.
            Boolean found = m_info.TryGetValue(IntOffset + (Int32)key, out paramValue);
            value = paramValue.intValue;
            return found;
        }

        [Token(Token = "0x600001C")]
        [Address(RVA = "0x89AA70", Offset = "0x899C70", VA = "0x18089AA70")]
        public Int32 Get(LabelEventParamType.Int key)
        {
            // A missing key reads as 0, the same as a stored 0.
            Int32 value;
            TryGet(key, out value);
            return value;
        }

        [Token(Token = "0x17000002")]
        public Int32 this[LabelEventParamType.Int key]
        {
            [Token(Token = "0x600001D")]
            [Address(RVA = "0x89AA70", Offset = "0x899C70", VA = "0x18089AA70")]
            get
            {
                return Get(key);
            }
            [Token(Token = "0x600001E")]
            [Address(RVA = "0x89AB70", Offset = "0x899D70", VA = "0x18089AB70")]
            set { Set(key, value); }
        }

        [Token(Token = "0x600001F")]
        [Address(RVA = "0x89AB70", Offset = "0x899D70", VA = "0x18089AB70")]
        public void Set(LabelEventParamType.Int key, Int32 value)
        {
            // Builds a new LabelEventParamValue with only intValue written. The bool and float
            // views of that slot then read the same bytes.
            m_info[IntOffset + (Int32)key] = new LabelEventParamValue { intValue = value };
        }

        [Token(Token = "0x6000020")]
        [Address(RVA = "0x89B0E0", Offset = "0x89A2E0", VA = "0x18089B0E0")]
        public void Unset(LabelEventParamType.Int key)
        {
            m_info.Remove(IntOffset + (Int32)key);
        }

        [Token(Token = "0x6000021")]
        [Address(RVA = "0x89A280", Offset = "0x899480", VA = "0x18089A280")]
        public Boolean Contains(LabelEventParamType.Int key)
        {
            return m_info.ContainsKey(IntOffset + (Int32)key);
        }

        [Token(Token = "0x6000022")]
        [Address(RVA = "0x89AF80", Offset = "0x89A180", VA = "0x18089AF80")]
        public Boolean TryGet(LabelEventParamType.Float key, out Single value)
        {
            LabelEventParamValue paramValue;
            // Example: ShakeDuration (0) becomes key 1431655764. On a miss, value is 0f.
            Boolean found = m_info.TryGetValue(FloatOffset + (Int32)key, out paramValue);
            value = paramValue.floatValue;
            return found;
        }

        [Token(Token = "0x6000023")]
        [Address(RVA = "0x89AAF0", Offset = "0x899CF0", VA = "0x18089AAF0")]
        public Single Get(LabelEventParamType.Float key)
        {
            // A missing key reads as 0f.
            Single value;
            TryGet(key, out value);
            return value;
        }

        [Token(Token = "0x17000003")]
        public Single this[LabelEventParamType.Float key]
        {
            [Token(Token = "0x6000024")]
            [Address(RVA = "0x89AAF0", Offset = "0x899CF0", VA = "0x18089AAF0")]
            get
            {
                return Get(key);
            }
            [Token(Token = "0x6000025")]
            [Address(RVA = "0x89AD30", Offset = "0x899F30", VA = "0x18089AD30")]
            set { Set(key, value); }
        }

        [Token(Token = "0x6000026")]
        [Address(RVA = "0x89AD30", Offset = "0x899F30", VA = "0x18089AD30")]
        public void Set(LabelEventParamType.Float key, Single value)
        {
            m_info[FloatOffset + (Int32)key] = new LabelEventParamValue { floatValue = value };
        }

        [Token(Token = "0x6000027")]
        [Address(RVA = "0x89B080", Offset = "0x89A280", VA = "0x18089B080")]
        public void Unset(LabelEventParamType.Float key)
        {
            m_info.Remove(FloatOffset + (Int32)key);
        }

        [Token(Token = "0x6000028")]
        [Address(RVA = "0x89A220", Offset = "0x899420", VA = "0x18089A220")]
        public Boolean Contains(LabelEventParamType.Float key)
        {
            return m_info.ContainsKey(FloatOffset + (Int32)key);
        }

        [Token(Token = "0x6000029")]
        [Address(RVA = "0x89ADE0", Offset = "0x899FE0", VA = "0x18089ADE0")]
        public Boolean TryGet(LabelEventParamType.String key, out String value)
        {
            // Strings live in their own map, so the enum value is used directly with no offset,
            // and it cannot collide with the bool, int or float keys.
            return m_stringInfo.TryGetValue((Int32)key, out value);
        }

        [Token(Token = "0x600002A")]
        [Address(RVA = "0x89A9C0", Offset = "0x899BC0", VA = "0x18089A9C0")]
        public String Get(LabelEventParamType.String key)
        {
            // There is no separate handling for a missing key: the caller gets whatever TryGet
            // left in value.
            String value;
            TryGet(key, out value);
            return value;
        }

        [Token(Token = "0x17000004")]
        public String this[LabelEventParamType.String key]
        {
            [Token(Token = "0x600002B")]
            [Address(RVA = "0x89B1E0", Offset = "0x89A3E0", VA = "0x18089B1E0")]
            get
            {
                return Get(key);
            }
            [Token(Token = "0x600002C")]
            [Address(RVA = "0x89AC10", Offset = "0x899E10", VA = "0x18089AC10")]
            set { Set(key, value); }
        }

        [Token(Token = "0x600002D")]
        [Address(RVA = "0x89AC10", Offset = "0x899E10", VA = "0x18089AC10")]
        public void Set(LabelEventParamType.String key, String value)
        {
            m_stringInfo[(Int32)key] = value;
        }

        [Token(Token = "0x600002E")]
        [Address(RVA = "0x89B020", Offset = "0x89A220", VA = "0x18089B020")]
        public void Unset(LabelEventParamType.String key)
        {
            m_stringInfo.Remove((Int32)key);
        }

        [Token(Token = "0x600002F")]
        [Address(RVA = "0x89A1C0", Offset = "0x8993C0", VA = "0x18089A1C0")]
        public Boolean Contains(LabelEventParamType.String key)
        {
            return m_stringInfo.ContainsKey((Int32)key);
        }

        /// <summary>
        /// Selects the kind of event, as listed in LabelEventType.
        /// </summary>
        [Token(Token = "0x4000009")]
        [FieldOffset(Offset = "0x10")]
        public LabelEventType labelEventType;

        /// <summary>
        /// Frame at which this event fires.
        /// </summary>
        [Token(Token = "0x400000A")]
        [FieldOffset(Offset = "0x14")]
        public Int32 frame;

        /// <summary>
        /// Holds the bool, int and float parameters together, told apart only by key range.
        /// </summary>
        [Token(Token = "0x400000B")]
        [FieldOffset(Offset = "0x18")]
        [JsonProperty(PropertyName = "info")]
        [SerializeField]
        private LabelEventsParams m_info = new LabelEventsParams();

        /// <summary>
        /// Holds the string parameters, keyed by the String enum's integer value.
        /// </summary>
        [Token(Token = "0x400000C")]
        [FieldOffset(Offset = "0x20")]
        [JsonProperty(PropertyName = "stringInfo")]
        [SerializeField]
        private LabelEventsStringParams m_stringInfo = new LabelEventsStringParams();
        /// <summary>
        /// Number of types sharing m_info: bool, int and float.
        /// </summary>
        [Token(Token = "0x400000D")]
        private const Int32 TypeCount = 3;
        /// <summary>
        /// 2147483647 / 3 = 715827882, the width of each type's key range.
        /// </summary>
        [Token(Token = "0x400000E")]
        private const Int32 TypeOffset = Int32.MaxValue / TypeCount;
        [Token(Token = "0x400000F")]
        private const Int32 BoolFactor = 0;
        [Token(Token = "0x4000010")]
        private const Int32 IntFactor = 1;
        [Token(Token = "0x4000011")]
        private const Int32 FloatFactor = 2;
        /// <summary>
        /// Ranges come out as bool 0 to 715827881, int 715827882 to 1431655763, and float from
        /// 1431655764. A type's keys stay in their own range only while its enum values stay below
        /// 715827882.
        /// </summary>
        [Token(Token = "0x4000012")]
        public const Int32 BoolOffset = TypeOffset * BoolFactor;
        [Token(Token = "0x4000013")]
        public const Int32 IntOffset = TypeOffset * IntFactor;
        [Token(Token = "0x4000014")]
        public const Int32 FloatOffset = TypeOffset * FloatFactor;
    }

    /// <summary>
    /// Kind of a label event, stored in LabelEventInfo.labelEventType.
    /// </summary>
    [Token(Token = "0x2000010")]
    public enum LabelEventType
    {
        [Token(Token = "0x4000019")]
        LabelShot = 0,
        [Token(Token = "0x400001A")]
        ShakeCam = 1,
    }

    [Token(Token = "0x2000011")]
    public static partial class LabelEventParamType
    {
        /// <summary>
        /// Keys for int parameters. Their keys are shifted by IntOffset.
        /// </summary>
        [Token(Token = "0x2000013")]
        public enum Int
        {
            [Token(Token = "0x400001D")]
            ShakeStrength = 0,
            [Token(Token = "0x400001E")]
            ShakeRotation = 1,
        }

        /// <summary>
        /// Keys for float parameters. Their keys are shifted by FloatOffset.
        /// </summary>
        [Token(Token = "0x2000014")]
        public enum Float
        {
            [Token(Token = "0x4000020")]
            ShakeDuration = 0,
        }
    }

    /// <summary>
    /// Explicit layout puts all three fields on the same bytes, so only the field last written is
    /// meaningful. The key range in m_info tells which field to read.
    /// </summary>
    [Token(Token = "0x200000F")]
    [Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    public struct LabelEventParamValue
    {
        /// <summary>
        /// Read by the int accessors, written by Set for int keys.
        /// </summary>
        [Token(Token = "0x4000016")]
        [FieldOffset(Offset = "0x0")]
        [System.Runtime.InteropServices.FieldOffset(0)]
        public Int32 intValue;

        /// <summary>
        /// Same bytes as intValue, read as a float.
        /// </summary>
        [Token(Token = "0x4000017")]
        [FieldOffset(Offset = "0x0")]
        [System.Runtime.InteropServices.FieldOffset(0)]
        public Single floatValue;

        /// <summary>
        /// Same bytes again. Only the bool accessors use this view.
        /// </summary>
        [Token(Token = "0x4000015")]
        [FieldOffset(Offset = "0x0")]
        [System.Runtime.InteropServices.FieldOffset(0)]
        public Boolean boolValue;
    }

    /// <summary>
    /// Serializable container for one sequence of label events.
    /// </summary>
    [Token(Token = "0x2000008")]
    [Serializable]
    public class LabelEvents
    {
        /// <summary>
        /// Each entry carries its own frame. Nothing here sorts or checks that order.
        /// </summary>
        [Token(Token = "0x4000007")]
        [FieldOffset(Offset = "0x10")]
        public List<LabelEventInfo> labelEvents;
    }
}
