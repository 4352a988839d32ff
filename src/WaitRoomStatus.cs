/// <summary>
/// 대기시간 화면 상태
/// 카운트가 끝나고 전투씬으로 넘어가는 상태
/// </summary>
public enum WaitRoomStatus
{
    /// <summary>
    /// Implicit values: NONE 0, WAIT 1, COUNT_DOWN 2, EXIT_BAN 3, START 4.
    /// </summary>
    NONE,

    WAIT,


    COUNT_DOWN, //1 카운트 다운 시작
    EXIT_BAN, //2 카운트 다운 완료

    START
}
