namespace BlackSurvival.Model
{
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so None is the default; inserting
    /// or reordering members renumbers every later one.
    /// </summary>
    public enum StatusEffectType
    {
        None,
        Misfortune, // 불운
        Stigma, // 낙인
        Judgement, // 단죄
        Unfair_Bargain, // 부당거래
        Bare_Hands, // 맨손
        Burn, // 화상
        Ethereal, // 영혼체
        Alma, // 알마
        Duende, // 두엔데
        LegShot, // 다리에 총을 맞음
        Hunting_Trap, // 사냥 덫
        Arteriotomy, // 동맥절개
        Avoid_My_Trap, // 함정 회피
        Poison, // 중독
        Deadly_Poison, // 맹독
        Soul_Of_Pangu, // 반고의 영혼
        Cannot_Use_Combat_Skill, // 전투 스킬을 사용할 수 없는 상태 (볼레프스 2페이즈)
        LOSE_MAX_HEALTH, // 최대 체력 감소
        Attack_Skill_Dmg_Decrease, // -----% 데미지가 감소한 체인 번개탄 효과
        BOOK_ODYSSEY, // 오디세이 리비디얼 배리어 상태
        BOOK_THEBLUEBIRD, // 청조 리비디얼 배리어 상태
        BOOK_DONKEYXOTE, // 돈키호테 리비디얼 배리어 상태
        STIMULATION,
        JEOMHYEOL,
        HOT_BLOOD,
        SUPERHUMAN_PATH,
        Alma_Buff,
    }
}
