/// <summary>
/// Instruction states, from no instruction through acceleration, braking, camera, horn, direction,
/// speed, signal and reverse steps.
/// </summary>
public enum e_INSTRUCTION_STATE{
    NoInstruction,
    Accelration,
    Break,
    CameraButton,
    CameraFreeHandMode,
    CameraDriverMode,
    Horn,
    ChangeDirection_Left,
    ChangeDirection_Right,
    Speed,
    XpPoints,
    TimeForLevels,
    SpeedLimit,
    ChangeDirection,
    Signals,
    Reverse
}
