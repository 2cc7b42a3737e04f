/// <summary>
/// Declares value types for an audio engine binding: enums whose explicit integer values fix each
/// member's number, plus one struct that carries a callback's type, the sending GameObject and an
/// untyped info payload. Nothing here runs. The types only name values that other code passes
/// around, so changing a number changes what any stored or exchanged value means.
/// </summary>
public enum AkActionOnEventType {
    AkActionOnEventType_Stop = 0,
    AkActionOnEventType_Pause = 1,
    AkActionOnEventType_Resume = 2,
    AkActionOnEventType_Break = 3,
    AkActionOnEventType_ReleaseEnvelope = 4
}

public enum AkAudioOutputType {
    AkOutput_None = 0,
    AkOutput_Dummy = 1,
    AkOutput_Main = 2,
    AkOutput_MergeToMain = 3,
    AkOutput_NumBuiltInOutputs = 4,
    AkOutput_Plugin = 5
}

public enum AkBankContent {
    AkBankContent_StructureOnly = 0,
    AkBankContent_All = 1
}

/// <summary>
/// No member has the value zero, so default(AkBusType) names neither Master nor Primary.
/// </summary>
public enum AkBusType {
    AkBusType_Master = 1,
    AkBusType_Primary = 2
}

public enum AkChannelConfigType {
    AK_ChannelConfigType_Anonymous = 0,
    AK_ChannelConfigType_Standard = 1,
    AK_ChannelConfigType_Ambisonic = 2
}

public enum AkChannelOrdering {
    ChannelOrdering_Standard = 0,
    ChannelOrdering_RunTime = 1
}

/// <summary>
/// The values skip 3 and jump from 2 to 4.
/// </summary>
public enum AkConnectionType {
    ConnectionType_Direct = 0,
    ConnectionType_GameDefSend = 1,
    ConnectionType_UserDefSend = 2,
    ConnectionType_CrossDeviceSend = 4
}

/// <summary>
/// The info field is typed object, so readers must cast it to the payload that goes with the given
/// callback type.
/// </summary>
public struct AkEventCallbackMsg {
    public AkCallbackType type;
    public UnityEngine.GameObject sender;
    public object info;
}

public enum AkGroupType {
    AkGroupType_Switch = 0,
    AkGroupType_State = 1
}

/// <summary>
/// The mask members share values with single options: AkAllocMask equals AkMalloc at 1, and
/// AkBlockMgmtMask equals AkFixedSizeBlocksMode at 8. A bitwise AND with a mask isolates that
/// setting, so 9 &amp; AkAllocMask gives 1.
/// </summary>
public enum AkMemPoolAttributes {
    AkNoAlloc = 0,
    AkMalloc = 1,
    AkAllocMask = 1,
    AkFixedSizeBlocksMode = 8,
    AkBlockMgmtMask = 8
}

/// <summary>
/// The values are distinct powers of two, so they combine with OR; for example, Peak | RMS gives 5.
/// Without a Flags attribute, such combinations print as plain numbers.
/// </summary>
public enum AkMeteringFlags {
    AK_NoMetering = 0,
    AK_EnableBusMeter_Peak = 1,
    AK_EnableBusMeter_TruePeak = 2,
    AK_EnableBusMeter_RMS = 4,
    AK_EnableBusMeter_KPower = 16
}

public enum AkNodeType {
    AkNodeType_Default = 0,
    AkNodeType_Bus = 1
}

public enum AkPannerType {
    Ak2D = 0,
    Ak3D = 1
}

public enum AkPanningRule {
    AkPanningRule_Speakers = 0,
    AkPanningRule_Headphones = 1
}

public enum AkPositionSourceType {
    AkUserDef = 0,
    AkGameDef = 1
}

public enum DynamicSequenceType {
    DynamicSequenceType_SampleAccurate = 0,
    DynamicSequenceType_NormalTransition = 1
}

public enum ErrorLevel {
    ErrorLevel_Message = 1,
    ErrorLevel_Error = 2,
    ErrorLevel_All = 3
}

public enum MultiPositionType {
    MultiPositionType_SingleSource = 0,
    MultiPositionType_MultiSources = 1,
    MultiPositionType_MultiDirections = 2
}

public enum MultiPositionTypeLabel {
    Simple_Mode = 0,
    Large_Mode = 1,
    MultiPosition_Mode = 2
}

public enum PreparationType {
    Preparation_Load = 0,
    Preparation_Unload = 1,
    Preparation_LoadAndDecode = 2
}

public enum RTPCValue_type {
    RTPCValue_Default = 0,
    RTPCValue_Global = 1,
    RTPCValue_GameObject = 2,
    RTPCValue_PlayingID = 3,
    RTPCValue_Unavailable = 4
}
