/*
 * Checks the character-data lookups on small indexes built in memory, with no asset loading. The
 * bone tests probe each level of the bone, breed and animation path for a hit and a miss, and then
 * check how transition entries are named. The label-event tests write typed parameters, read them
 * back through every accessor, and parse the JSON from Dump to see where each kind of value is
 * stored.
 */
using System.Collections.Generic;
using Core.Characters.Data;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class BoneIndexDataTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh copy. Only bone 7,
        /// breed 1 exists, and two of its three entries are transitions named as from_to_to_ plus a
        /// number.
        /// </summary>
        private readonly BoneIndexData m_data = new BoneIndexData
        {
            animationsBoneIndex = new BoneMappingIndex
            {
                [7] = new Dictionary<short, BoneFileByAnimMapping>
                {
                    [1] = new BoneFileByAnimMapping { ["run"] = "run.bone", ["idle_to_run_1"] = "idle_run_right.bone", ["run_to_idle_0"] = "run_idle.bone" },
                },
            },
        };

        [Fact]
        public void Bone_lookups_find_the_file_or_say_what_is_missing()
        {
            Assert.True(m_data.HasBone(7));
            Assert.False(m_data.HasBone(8));

            Assert.True(m_data.TryGetMappedBoneNameForAnimation(7, 1, "run", out string file));
            Assert.Equal("run.bone", file);
            // Each miss stops at a different level: first bone 8, then breed 2, then the animation
            // walk. The failed lookup leaves file null.
            Assert.False(m_data.TryGetMappedBoneNameForAnimation(8, 1, "run", out file));
            Assert.False(m_data.TryGetMappedBoneNameForAnimation(7, 2, "run", out file));
            Assert.False(m_data.TryGetMappedBoneNameForAnimation(7, 1, "walk", out file));
            Assert.Null(file);

            Assert.True(m_data.GetAllAnimationBoneFilesByBreed(7, 1, out BoneFileByAnimMapping mapping));
            // The whole mapping for the breed is returned, transition entries included, so it
            // counts 3.
            Assert.Equal(3, mapping.Count);
            Assert.False(m_data.GetAllAnimationBoneFilesByBreed(7, 2, out mapping));
            Assert.False(m_data.GetAllAnimationBoneFilesByBreed(8, 1, out mapping));
        }

        [Fact]
        public void A_transition_takes_its_direction_then_the_flipped_one()
        {
            // The last two arguments are the numbers that may follow run_to_idle_. Here
            // run_to_idle_0 exists, and the result pairs that entry name with its file.
            Assert.True(m_data.TryGetTransition(7, 1, "run", "idle", out (string, string) result, 0, 1));
            Assert.Equal(("run_to_idle_0", "run_idle.bone"), result);

            // idle_to_run_0 is missing, so the other number gives idle_to_run_1.
            Assert.True(m_data.TryGetTransition(7, 1, "idle", "run", out result, 0, 1));
            Assert.Equal(("idle_to_run_1", "idle_run_right.bone"), result);

            // With 0 and 2, neither idle_to_run_0 nor idle_to_run_2 exists. The run_to_idle_0
            // entry is not used for the reverse direction.
            Assert.False(m_data.TryGetTransition(7, 1, "idle", "run", out result, 0, 2));
        }
    }

    public class LabelEventInfoTests
    {
        [Fact]
        public void Typed_parameters_round_trip_in_their_own_keys()
        {
            var shake = new LabelEventInfo { labelEventType = LabelEventType.ShakeCam };
            shake.Set(LabelEventParamType.Int.ShakeStrength, 3);
            shake[LabelEventParamType.Int.ShakeRotation] = 45;
            shake[LabelEventParamType.Float.ShakeDuration] = 0.25f;
            // Bool declares no members, so a raw 0 is cast to reach the key at BoolOffset itself.
            shake.Set((LabelEventParamType.Bool)0, true);

            // Values written through Set or through the indexer can be read back through either,
            // each as its own type.
            Assert.Equal(3, shake[LabelEventParamType.Int.ShakeStrength]);
            Assert.Equal(45, shake.Get(LabelEventParamType.Int.ShakeRotation));
            Assert.Equal(0.25f, shake.Get(LabelEventParamType.Float.ShakeDuration));
            Assert.True(shake[(LabelEventParamType.Bool)0]);
        }

        [Fact]
        public void Unset_Contains_and_TryGet_tell_a_missing_key()
        {
            var info = new LabelEventInfo();
            info[(LabelEventParamType.String)0] = "cam";
            info.Set(LabelEventParamType.Float.ShakeDuration, 1f);
            Assert.True(info.Contains((LabelEventParamType.String)0));

            info.Unset(LabelEventParamType.Float.ShakeDuration);
            Assert.False(info.Contains(LabelEventParamType.Float.ShakeDuration));
            Assert.False(info.TryGet(LabelEventParamType.Float.ShakeDuration, out float duration));
            // Get on a missing key gives the default of the type instead of throwing.
            Assert.Equal(0f, info.Get(LabelEventParamType.Float.ShakeDuration));
            Assert.False(info.TryGet(LabelEventParamType.Int.ShakeStrength, out int strength));
            info.Unset((LabelEventParamType.String)0);
            // String parameters live in their own map. Once a string parameter is removed, the
            // indexer reads null.
            Assert.Null(info[(LabelEventParamType.String)0]);
        }

        [Fact]
        public void A_bones_animation_events_dump_as_json()
        {
            var shake = new LabelEventInfo { labelEventType = LabelEventType.ShakeCam, frame = 12 };
            shake.Set(LabelEventParamType.Int.ShakeStrength, 3);
            shake.Set((LabelEventParamType.String)0, "cam");
            var index = new BonesLabelEventsIndexData
            {
                bonesAnimLabelEvents = new BonesAnimLabelEvents
                {
                    [7] = new Dictionary<string, LabelEvents> { ["run"] = new LabelEvents { labelEvents = new List<LabelEventInfo> { shake } } },
                },
            };

            JObject dump = JObject.Parse(index.bonesAnimLabelEvents[7]["run"].labelEvents[0].Dump());

            Assert.Equal(12, (int)dump["frame"]);
            // ShakeStrength is stored at IntOffset plus its enum value. The key found here is
            // IntOffset itself, so that enum value is 0.
            Assert.Equal(3, (int)dump["info"][LabelEventInfo.IntOffset.ToString()]["intValue"]);
            Assert.Equal("cam", (string)dump["stringInfo"]["0"]);
        }
    }
}
