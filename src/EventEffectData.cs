/// <summary>
/// Holds one event effect's type, character number and optional nickname, damage and skill code,
/// and turns the skill name and damage into display strings wrapped in bracket tags.
/// </summary>
public class EventEffectData {

    /// <summary>
    /// Zero means no skill or no damage; a skill code of 0 makes both skill-name getters return an
    /// empty string.
    /// </summary>
    private const int NONE = 0;

    private EventEffectType eventEffectType;
    private int eventCharSkinType;
    private string nickname;
    private int damage;
    private int skillCode;

    /// <summary>
    /// The nickname stays null here.
    /// </summary>
    public EventEffectData(EventEffectType _Type, int _Char) {
        eventEffectType = _Type;
        eventCharSkinType = _Char;

        this.damage = NONE;
        this.skillCode = NONE;
    }
    public EventEffectData(EventEffectType _Type, int _Char, string nickname, int damage, int skillCode) {
        eventEffectType = _Type;
        eventCharSkinType = _Char;

        this.nickname = nickname;
        this.damage = damage;
        this.skillCode = skillCode;
    }

    public EventEffectType GetEventType() {
        return eventEffectType;
    }

    public string GetNickName() {
        return nickname;
    }

    public int GetCharNum() { return eventCharSkinType; }

    public string GetSkillName() {
        if (this.skillCode == NONE)
            return string.Empty;
        else
            return GameDB.skill.GetName(skillCode);
    }

    public string GetItemSkillName() {
        if (this.skillCode == NONE)
            return string.Empty;
        else {
            // Wraps the looked-up name in colour tags, as in [E0FFFF]name[-].
            return string.Format("[E0FFFF]{0}[-]", GameDB.skill.Find(skillCode).GetName());
        }
    }

    public string GetDamage() {
        // Zero or negative damage gives an empty string; 25 gives "[b]25[/b]".
        if (damage <= 0)
            return string.Empty;

        return string.Format("[b]{0}[/b]", damage);
    }
    
}
