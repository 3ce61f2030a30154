// Does the host's part: the game that calls the help desk and the engine that loads the character
// data assets. Usage: dotnet run --project example -- [BASE_PATH] [BEARER_TOKEN]
using System;
using System.Collections.Generic;
using Core.Characters.Data;
using Pelnerix.Zendesk.Core.Client;
using Runtime;
using Runtime.Api;
using Runtime.Model;

// exitCode becomes 1 only when the help-desk call throws ApiException, and the character-data part
// below still runs either way.
int exitCode = 0;
// With no arguments the shipped endpoint is used, and with only one argument the access token is
// null. The shared default configuration is set before the API object is created.
string basePath = args.Length > 0 ? args[0] : ZenDeskApiConstants.PelnerixZendeskBaseEndpoint;
Configuration.@default = new Configuration(basePath, accessToken: args.Length > 1 ? args[1] : null);
try
{
    ApiResponse<TicketFormList> response = await new TicketFormsApi().GetTicketForms();
    Console.WriteLine("default locale: " + response.data.defaultLocal);
    foreach (TicketForm form in response.data.ticketForms)
    {
        Console.Write(form);
        foreach (Model.EndUserConditions condition in form.endUserConditions)
            Console.WriteLine("  condition " + condition.value + ": " + string.Join(", ", condition.variants));
    }
}
catch (ApiException e)
{
    Console.WriteLine("help desk refused: " + e.ErrorCode + " " + e.Message);
    exitCode = 1;
}

// The engine fills the assets' serialized fields when it loads them.
var bones = new BoneIndexData
{
    animationsBoneIndex = new BoneMappingIndex
    {
        [7] = new Dictionary<short, BoneFileByAnimMapping>
        {
            [1] = new BoneFileByAnimMapping { ["idle"] = "spine_idle.bone", ["run"] = "spine_run.bone", ["idle_to_run_1"] = "spine_idle_run.bone" },
        },
    },
};
// The returned bool is not checked. On a miss runFile would be null, as the tests show for an
// unknown animation.
bones.TryGetMappedBoneNameForAnimation(7, 1, "run", out string runFile);
Console.WriteLine("bone 7, breed 1, run: " + runFile);
// Looks for an entry named idle_to_run_ followed by 0 or 1. Only idle_to_run_1 exists here, so
// transition pairs that name with spine_idle_run.bone.
bones.TryGetTransition(7, 1, "idle", "run", out (string, string) transition, 0, 1);
Console.WriteLine("idle to run: " + transition);

// The Int and Float parameters are stored in one dictionary under separate offset keys, so
// ShakeStrength and ShakeDuration do not overwrite each other.
var shake = new LabelEventInfo { labelEventType = LabelEventType.ShakeCam, frame = 12 };
shake[LabelEventParamType.Int.ShakeStrength] = 3;
shake[LabelEventParamType.Float.ShakeDuration] = 0.5f;
var labels = new BonesLabelEventsIndexData
{
    bonesAnimLabelEvents = new BonesAnimLabelEvents
    {
        [7] = new Dictionary<string, LabelEvents> { ["run"] = new LabelEvents { labelEvents = new List<LabelEventInfo> { shake } } },
    },
};
foreach (LabelEventInfo labelEvent in labels.bonesAnimLabelEvents[7]["run"].labelEvents)
    Console.WriteLine("run event: " + labelEvent.Dump());
return exitCode;
