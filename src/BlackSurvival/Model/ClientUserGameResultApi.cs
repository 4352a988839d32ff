namespace BlackSurvival.Model
{
    /// <summary>
    /// Both enums number implicitly from NONE = 0, so member order fixes each value.
    /// </summary>
    public enum RecordCollectType
    {
        NONE,
        WOUND,      //캐릭터의 이름 -- BattleInjuryStatus
        MAKE,       //아이템 번호 -- 아이템 제작
        DAMAGE,     //캐릭터의 이름
        HUNT,       //몬스터 이름
        WEAPON_BROKEN,    //아이템 번호
        FIND,            //아이템 번호
        USE,             //아이템 번호
        GET,             //아이템 번호
    }

    public enum RecordTargetType
    {
        NONE,
        CHARACTER,
        MONSTER,
        ITEM,
        USER,
        RECOVER
    }
}
